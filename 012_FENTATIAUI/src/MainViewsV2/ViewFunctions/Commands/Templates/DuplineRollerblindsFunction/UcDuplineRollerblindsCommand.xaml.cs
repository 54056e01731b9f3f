/*
 * Code-behind for the roller blind command view; its constructor just loads the XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineRollerblindsFunction
{
  /// <summary>
  /// Interaction logic for UcDuplineRollerblindsCommand.xaml
  /// </summary>
  public partial class UcDuplineRollerblindsCommand : UserControl
  {
    public UcDuplineRollerblindsCommand()
    {
      InitializeComponent();
    }
  }
}
