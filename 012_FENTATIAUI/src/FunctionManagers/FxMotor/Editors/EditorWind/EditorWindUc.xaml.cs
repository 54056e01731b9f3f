/*
 * Lets rows in the wind editor grid be dragged: hovering shows a copy effect, and a drop passes
 * the target row to the view model's MoveRows.
 */
namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorWind
{
    public partial class EditorWindUc : System.Windows.Controls.UserControl
    {
        public EditorWindUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is not an EditorWindViewModel, and the drop handler would then
        /// throw.
        /// </summary>
        private EditorWindViewModel Vm { get { return this.DataContext as EditorWindViewModel; } }

        private void On_DragRecordOver(object sender, DevExpress.Xpf.Core.DragRecordOverEventArgs e)
        {
            e.Effects = System.Windows.DragDropEffects.Copy;
        }
        private void On_DragDropRecordEvent(object sender, DevExpress.Xpf.Core.DropRecordEventArgs e)
        {
            // The cast throws unless the drop target is an EditorWindViewModelRow.
            this.Vm.MoveRows((EditorWindViewModelRow)e.TargetRecord);
        }
        private void On_DragDropCompleteEvent(object sender, DevExpress.Xpf.Core.CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
