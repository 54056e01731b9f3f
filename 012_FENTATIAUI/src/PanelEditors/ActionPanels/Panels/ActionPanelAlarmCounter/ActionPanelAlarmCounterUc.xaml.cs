/*
 * Code-behind for a WPF user control that loads its XAML and exposes its DataContext as an
 * ActionBaseViewModel through Vm, which is null for any other type.
 */
#region Using

using System.Windows.Controls;
using FENTATIA.UI.Controls;

#endregion

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelAlarmCounter
{
    /// <summary>
    /// Interaction logic for ActionPanelAlarmCounterUc.xaml
    /// </summary>
    public partial class ActionPanelAlarmCounterUc : UserControl, IActionPanel
    {

        #region Ctr

        public ActionPanelAlarmCounterUc()
        {
            InitializeComponent();
        }

        #endregion

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }
}
