/*
 * Handles drag-and-drop reordering in the link-inputs grid. Dragging over any record shows a move
 * cursor. A drop hands the target row to the view model's MoveSteps. Completion is marked handled,
 * so the reordering is left to the view model.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.LinkInputs
{
    public partial class LinkPageInputs
    {
        public LinkPageInputs()
        {
            InitializeComponent();
        }

        protected LinkPageViewModel Vm
        {
            get { return DataContext as LinkPageViewModel; }
        }

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = System.Windows.DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
