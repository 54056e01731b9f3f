/*
 * Code-behind for a grid that reorders rows by drag and drop. Every dragged-over record is offered
 * a move, the record dropped on is passed to the view model's MoveSteps, and completion is marked
 * handled.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.FunctionManagers.LinkPage;

#endregion




namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Pages.LinkMessage
{
    /// <summary>
    /// Interaction logic for LinkPageMessage.xaml
    /// </summary>
    public partial class LinkPageMessage : UserControl
    {
        public LinkPageMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The `as` cast gives null for any other DataContext type.
        /// </summary>
        protected LinkPageViewModel Vm => DataContext as LinkPageViewModel;

        #region DragOver handlers


        void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // The target record is cast directly, so any record that is not a
            // LinkPageViewModelRowBase throws here.
            Vm.MoveSteps((LinkPageViewModelRowBase)e.TargetRecord);
        }

        void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Marking the event handled stops the grid's own completion handling.
            e.Handled = true;
        }


        #endregion

    }
}
