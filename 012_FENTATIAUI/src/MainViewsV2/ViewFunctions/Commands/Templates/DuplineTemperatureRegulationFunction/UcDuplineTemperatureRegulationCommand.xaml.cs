/*
 * Code-behind for the temperature regulation command view; the constructor only runs
 * InitializeComponent to load the XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineTemperatureRegulationFunction
{
  /// <summary>
  /// Interaction logic for UcDuplineTemperatureRegulationCommand.xaml
  /// </summary>
  public partial class UcDuplineTemperatureRegulationCommand : UserControl
  {
    public UcDuplineTemperatureRegulationCommand()
    {
      InitializeComponent();
    }
  }
}
