/*
 * Wires the grid's record drag-and-drop to the calendar's view model. Dragging over any row shows
 * a move effect. A drop passes the target record to MoveSteps on the view model taken from
 * DataContext. The completion event is then only flagged as handled.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;

using FENTATIA.Model.ToolBehaviour;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Assets;
using FENTATIA.Model;

namespace FENTATIA.UI.FunctionManagers.LocalCalendar
{
    public partial class LocalCalendar : UserControl
    {
        public LocalCalendar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evaluates to null when DataContext holds any other type.
        /// </summary>
        LocalCalendarViewModel Vm => DataContext as LocalCalendarViewModel;

        private void On_DragRecordOver(object sender, DevExpress.Xpf.Core.DragRecordOverEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
        }

        private void On_DragDropRecordEvent(object sender, DevExpress.Xpf.Core.DropRecordEventArgs e)
        {
            // The direct cast requires the drop target to be a RowActivityViewModel.
            Vm.MoveSteps((RowActivityViewModel)e.TargetRecord);
        }

        private void On_DragDropCompleteEvent(object sender, DevExpress.Xpf.Core.CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }
    }
}
