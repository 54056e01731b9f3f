/*
 * Code-behind for the gear view. Toolbar clicks anchor a flyout to the clicked bar item and ask
 * the view model to close the other flyout panels. Drag-and-drop handlers on the tree list limit
 * which rows may be dragged and where they may be dropped, then pass the target row to
 * Vm.MoveControlGear.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears
{
    public partial class GearUc : UserControl
    {
        public GearUc()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read from DataContext on every access, so it is null whenever DataContext is not a
        /// GearViewModel.
        /// </summary>
        GearViewModel Vm
        {
            get { return DataContext as GearViewModel; }
        }

        void OnAddGearsClick(object sender, ItemClickEventArgs e)
        {
            // Anchors the flyout to the control of the clicked link, so it opens next to that
            // toolbar item.
            FlyOutAddGears.PlacementTarget = e.Link.LinkControl;
            Vm.CloseOtherFlyOutPanel(Vm.FlyOutAddGearsVm);
        }

        void OnTableCmdClick(object sender, ItemClickEventArgs e)
        {
            FlyOutTableCmd.PlacementTarget = e.Link.LinkControl;
            Vm.CloseOtherFlyOutPanel(Vm.FlyOutTableCmdVm);
        }

        /// <summary>
        /// A drag may start only from an unlinked row that has a Field whose ValidSa() returns
        /// true. Any other current row cancels the drag and marks the event handled. With no
        /// current item the event is left untouched.
        /// </summary>
        void OnStartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            var ctl = LocTreeListControl;
            if (ctl.CurrentItem != null)
            {
                var row = (ProjectRow)ctl.CurrentItem;
                if (row != null && !row.Linked && row.Field != null && row.Field.ValidSa())
                {
                    return;
                }
                e.AllowDrag = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only a linked row that has a Field refuses the drop. Any other row, or a null target,
        /// accepts copy, move and scroll.
        /// </summary>
        void OnDragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            var row = (ProjectRow)e.TargetRecord;
            if (row != null)
            {
                if (row.Linked && row.Field != null)
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }
                else
                {
                    e.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
                }
            }
            else
            {
                e.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
            }
        }

        void OnDragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            var locRow = (ProjectRow)e.TargetRecord;
            if (locRow != null)
            {
                if (locRow.Linked)
                {
                    return;
                }
            }

            // A null target, such as a drop outside any row, still reaches MoveControlGear as
            // null. Only a linked target row stops the move.
            Vm.MoveControlGear(locRow);
        }

        void OnDragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Every completed drag is marked handled, whatever the outcome of the drop.
            e.Handled = true;
        }
    }
}
