/*
 * Code-behind for the zone-link grid page. Dragging over a record always shows a move effect, a
 * drop passes the target record to the view model's MoveSteps, and the completion event is marked
 * handled.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages.LinkTemperatureZones
{
    public partial class LinkPageTemperatureZones : UserControl
    {
        public LinkPageTemperatureZones()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves to the zone page's LinkPageViewModel. DataContext must be of that type for a
        /// drop to work.
        /// </summary>
        private LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            Vm.MoveSteps((LinkPageViewModelRowBase) e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Handled stops other handlers from processing the completed drag.
            e.Handled = true;
        }
    }
}
