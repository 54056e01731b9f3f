/*
 * Code-behind for a grid of link rows that the user reorders by drag and drop; the drop target row
 * is handed to the view model's MoveSteps.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages.LinkInputs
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

        protected LinkPage.LinkPageViewModelBase Vm => DataContext as LinkPage.LinkPageViewModelBase;
        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            // Every record dragged over counts as a valid move target.
            e.Effects = DragDropEffects.Move;
        }
        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // DataContext must be a LinkPageViewModelBase, or Vm is null here.
            Vm.MoveSteps((LinkPage.LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marking completion handled keeps the grid from running its own default completion
            // step after the drop.
            e.Handled = true;
        }
    }
}
