/*
 * Code-behind for the multigate input link grid, made of handlers for DevExpress grid record
 * drag-and-drop events. Dragging over a record shows a move, a drop passes the target row to this
 * namespace's LinkPageViewModel.MoveSteps, and completion is marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs
{
    /// <summary>
    /// Interaction logic for LinkPageInputs.xaml
    /// </summary>
    public partial class LinkPageInputs : UserControl
    {
        public LinkPageInputs()
        {
            InitializeComponent();
        }

        protected LinkPageViewModel Vm => DataContext as LinkPageViewModel;
                
        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // TargetRecord becomes null when it is not a LinkPageViewModelRowBase, and MoveSteps
            // receives that null as is.
            var dragTarget = e.TargetRecord as LinkPageViewModelRowBase;
            Vm.MoveSteps(dragTarget);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marking completion handled skips the grid's default completion processing.
            e.Handled = true;
        }
    }
}
