/*
 * Code-behind for the dimmer command view; the constructor only loads the XAML-defined layout via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDimmerFunction
{
  /// <summary>
  /// Interaction logic for UcDuplineDimmerCommand.xaml
  /// </summary>
  public partial class UcDuplineDimmerCommand : UserControl
  {
    public UcDuplineDimmerCommand()
    {
      InitializeComponent();
    }
  }
}
