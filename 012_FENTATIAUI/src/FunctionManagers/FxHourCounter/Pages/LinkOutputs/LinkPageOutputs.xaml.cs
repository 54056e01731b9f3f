/*
 * Handles drag-and-drop of records in the output link grid. Dragging shows a move effect, and a
 * drop asks the view model to move steps relative to the target record. The completion event is
 * marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages.LinkOutputs
{
    public partial class LinkPageOutputs : UserControl
    {
        public LinkPageOutputs()
        {
            InitializeComponent();
        }


        private LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        private void On_DragRecordOver(object sender, DevExpress.Xpf.Core.DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DevExpress.Xpf.Core.DropRecordEventArgs e)
        {
            // Both casts must hold: the DataContext must be a LinkPageViewModel and the target a
            // LinkPageViewModelRowBase; otherwise this throws.
            this.Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, DevExpress.Xpf.Core.CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }

}
