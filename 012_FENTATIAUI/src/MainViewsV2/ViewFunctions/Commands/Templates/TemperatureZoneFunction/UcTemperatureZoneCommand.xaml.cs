/*
 * Code-behind for the temperature-zone command user control; its constructor only loads the
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TemperatureZoneFunction
{
    /// <summary>
    /// Logica di interazione per UcTemperatureZoneCommand.xaml
    /// </summary>
    public partial class UcTemperatureZoneCommand : UserControl
    {
        public UcTemperatureZoneCommand()
        {
            InitializeComponent();
        }
    }
}
