/*
 * Code-behind for a WPF user control that loads its XAML and exposes its DataContext as the
 * panel's view model when that is an ActionBaseViewModel, otherwise null.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMotor
{
    /// <summary>
    /// Interaction logic for ActionPanelMotorUc.xaml
    /// </summary>
    public partial class ActionPanelMotorUc : UserControl, IActionPanel
    {
        public ActionPanelMotorUc()
        {
            InitializeComponent();
        }

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }
}
