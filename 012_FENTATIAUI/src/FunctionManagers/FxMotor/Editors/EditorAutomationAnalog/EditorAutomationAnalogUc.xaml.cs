/*
 * Lets rows of the automation-analog grid be reordered by dragging. Every drag-over is shown as a
 * move. A drop passes the target row to the view model's MoveRows. The completed drag is then
 * marked handled, so the row order comes only from the view model.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAutomationAnalog
{
    public partial class EditorAutomationAnalogUc
    {
        public EditorAutomationAnalogUc()
        {
            InitializeComponent();
        }

        private EditorAutomationAnalogViewModel Vm => DataContext as EditorAutomationAnalogViewModel;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = System.Windows.DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // The dropped-on record is cast to the row type, and the view model decides how the
            // rows move.
            Vm.MoveRows((EditorAutomationAnalogViewModelRow) e.TargetRecord);
        }
        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
