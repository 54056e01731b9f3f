/*
 * Code-behind for a grid that supports dragging records. Every drag over a record is reported as a
 * move, a drop hands the target record to the view model, and completion is marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    /// <summary>
    /// Logica di interazione per LinkPage.xaml
    /// </summary>
    public partial class LinkPageUc : UserControl
    {
        public LinkPageUc()
        {
            InitializeComponent();
        }

        protected LinkPageViewModelBase ViewModel => DataContext as LinkPageViewModelBase;

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // Only the drop target is passed here; the view model decides which row is moved.
            ViewModel.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
