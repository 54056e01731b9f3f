/*
 * Code-behind for the group links grid, which turns drag-and-drop of rows into a reorder call on
 * the view model in its DataContext. Drag-over allows a move, the drop hands the target row to
 * MoveSteps, and completion is marked handled.
 */
using FENTATIA.UI.FunctionManagers.LinkPage;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages.LinkGroups
{
    /// <summary>
    /// Interaction logic for LinkPageGroups.xaml
    /// </summary>
    public partial class LinkPageGroups : UserControl
    {
        #region Constructors

        public LinkPageGroups()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties & commands

        /// <summary>
        /// Gets the VM for the user control.
        /// </summary>
        protected LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        #endregion Properties & commands

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            // Only a move effect is offered, because rows are reordered and never copied.
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // Direct cast: a target record that is not a LinkPageViewModelRowBase throws here
            // instead of being skipped.
            Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marks completion handled after MoveSteps has taken the drop.
            e.Handled = true;
        }
    }
}
