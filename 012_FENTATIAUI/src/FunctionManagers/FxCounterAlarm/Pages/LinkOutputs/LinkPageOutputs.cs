/*
 * Code-behind for the output-link grid, where rows are reordered by drag and drop. A drop passes
 * the target row to the view model's MoveSteps.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages.LinkOutputs {
    public partial class LinkPageOutputs : UserControl {
        public LinkPageOutputs() {
            InitializeComponent();
        }

        private LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e) {
            // Sets the move effect while a record is dragged over the grid.
            e.Effects = System.Windows.DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e) {
            Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e) {
            // Marked handled so the grid skips its default completion and MoveSteps stays in
            // charge of the order.
            e.Handled = true;
        }
    }
}
