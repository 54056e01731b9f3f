/*
 * Lets light-table rows be reordered by dragging. Every drag-over is shown as a move. A drop
 * passes the target row to MoveRows, which swaps it with the current row. Completion is then
 * marked handled, so the order comes only from the view model.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorLight
{
    public partial class EditorLightUc
    {
        public EditorLightUc()
        {
            InitializeComponent();
        }

        private EditorLightViewModel Vm => DataContext as EditorLightViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = System.Windows.DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            Vm.MoveRows((EditorLightViewModelRow) e.TargetRecord);
        }
        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
