/*
 * WPF user control for the temperature zone action panel; Vm is the ActionBaseViewModel set as
 * DataContext, otherwise null.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelTemperatureZone
{
    public partial class ActionPanelTemperatureZoneUc : UserControl, IActionPanel
    {
        public ActionPanelTemperatureZoneUc()
        {
            InitializeComponent();
        }

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }
}
