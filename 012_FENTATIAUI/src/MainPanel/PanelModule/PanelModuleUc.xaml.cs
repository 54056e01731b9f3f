/*
 * Code-behind for the module tree list, reacting to toolbar, mouse, keyboard and drag events by
 * changing node expansion, reloading icon panels and calling the MainPanelViewModel taken from
 * DataContext. The expansion commands walk the tree with TreeListNodeIterator and then reload icon
 * panels, while expanding a single node reloads only the nodes under it. Drags are limited to
 * module rows, and a drop swaps ModuleNetworkOrder values before handing the moved rows to the
 * view model. Right click and Ctrl+C/Ctrl+V lead to the view model's ModCopy and ModPaste
 * commands.
 */
using System.Collections.Generic;
using FENTATIA.UI.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainPanel.PanelModule
{
    /// <summary>
    /// Interaction logic for PanelModuleUc.xaml
    /// </summary>
    public partial class PanelModuleUc
    {
        public PanelModuleUc()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is anything other than a MainPanelViewModel.
        /// </summary>
        private MainPanelViewModel Vm => DataContext as MainPanelViewModel;

        /// <summary>
        /// Expands the nodes whose row is bound to an INet module, collapses every other node that
        /// has a row, then reloads icon panels.
        /// </summary>
        private void OnSmartExpandEvent(object sender, RoutedEventArgs e)
        {
            TreeListNodeIterator iterator = new TreeListNodeIterator(ModTreeListView.Nodes, true);
            while (iterator.MoveNext())
            {
                if (iterator.Current is null)
                {
                    continue;
                }
                // A direct cast, so content of another type throws; null content leaves the node's
                // expansion as it was.
                ItemRow row = (ItemRow)iterator.Current.Content;
                if (row != null)
                {
                    iterator.Current.IsExpanded = row.BoundModule is FENTATIA.Model.Core.Modules.Net.INet;
                }
            }
            ForceRefreshStatus();
        }

        /// <summary>
        /// Signal rows expand only when their used status is not None, every other row expands, and
        /// nodes without a row collapse.
        /// </summary>
        private void OnSmartExpandAllEvent(object sender, ItemClickEventArgs e)
        {
            bool bStatus = false;
            TreeListNodeIterator iterator = new TreeListNodeIterator(ModTreeListView.Nodes, true);
            while (iterator.MoveNext())
            {
                // Reset for each node so one node's result never carries over; a node with null
                // content keeps false and is collapsed.
                bStatus = false;
                if (iterator.Current is null)
                {
                    continue;
                }
                ItemRow row = (ItemRow)iterator.Current.Content;
                if (row != null)
                {
                    //通道與所有子成員:進入到列表顯示器前判斷即可。
                    if (row.BoundSignal is not null)//通道群
                    {
                        if (row.BoundSignal.GetUsedStatus() != FENTATIA.Common.Used.UsedEnum.None)
                        {
                            bStatus = true;
                        }
                        else
                        {
                            bStatus = false;
                        }
                    }
                    else
                    {
                        bStatus = true;
                    }
                }
                iterator.Current.IsExpanded = bStatus;
            }
            ForceRefreshStatus();
        }

        private void ForceRefreshStatus(TreeListNode subtreeRoot = null)
        {
            // Nothing is reloaded while live data is off.
            if (!Vm.LiveDataEnabled)
            {
                return;
            }
            // The reload runs through the InvokeIfNotNullAndRequired extension on the current
            // Application, at Normal dispatcher priority.
            System.Windows.Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                if (subtreeRoot is not null)//只更新單一樹
                {
                    // Iterates subtreeRoot.Nodes, so the expanded node's own panel is not
                    // reloaded, only the nodes below it.
                    TreeListNodeIterator iterator = new TreeListNodeIterator(subtreeRoot.Nodes, true);
                    while (iterator.MoveNext())
                    {
                        ReloadIconPanel(iterator.Current?.Content as ItemRow);
                    }
                }
                else //更新整顆樹Module
                {
                    if (Vm.ModuleNetworkOrderItemListViewSource is not null)
                    {
                        // Each item of the view source must be an ItemRow; the direct cast throws
                        // otherwise.
                        foreach (var item in Vm.ModuleNetworkOrderItemListViewSource)
                        {
                            ReloadIconPanel((ItemRow)item);
                        }
                    }
                }

            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        private static void ReloadIconPanel(ItemRow row)
        {
            // Location rows and rows without an icon panel are skipped.
            if (row is not null && !row.IsLocation)
            {
                row.IconPanel?.Reload();
            }
        }

        private void On_StartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            // A single non-module row in the dragged set cancels the whole drag.
            foreach (ItemRow item in e.Records)
            {
                if (!item.IsModule)
                {
                    e.AllowDrag = false;
                    e.Handled = true;
                    break;
                }
            }
        }

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            // Drop targets must be module rows; anything else, including a record that is not an
            // ItemRow, gets no drop effect.
            if ((e.TargetRecord as ItemRow) != null)
            {
                if(!((e.TargetRecord as ItemRow).IsModule))
                {
                    e.Effects = DragDropEffects.None;
                }
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }

        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            var data = (RecordDragDropData)e.Data.GetData(typeof(RecordDragDropData));
            ItemRow targetrow = (ItemRow)e.TargetRecord;
            IList<ItemRow> updateModulelist = new List<ItemRow>();
            // Each dragged row swaps its ModuleNetworkOrder with the target's, so a dragged row at
            // 2 dropped on a target at 5 ends at 5 and the target at 2. With several rows the
            // swaps run in sequence, and the target's value changes on each pass.
            foreach (ItemRow item in data.Records)
            {
                updateModulelist.Add(item);
                int t = item.ModuleNetworkOrder;
                int u = targetrow.ModuleNetworkOrder;
                item.ModuleNetworkOrder = u;
                targetrow.ModuleNetworkOrder = t;
            }

            // The view model receives the dragged rows, the target and the drop position to finish
            // the reordering.
            Vm.UpdateModuleOrdinal(updateModulelist, targetrow, e.DropPosition);
        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            // Only marks completion handled; the reorder itself is done in the drop handler above.
            e.Handled = true;
        }

        private void OnFilterClick(object sender, ItemClickEventArgs e)
        {
            // Anchors the filter flyout to the clicked bar item's control before toggling it open
            // or closed.
            FlyOutFilter.PlacementTarget =  e.Link.LinkControl;
            Vm.FlyOutFilterMod.IsOpen = !Vm.FlyOutFilterMod.IsOpen;

            Vm.FlyOutChanged(Vm.FlyOutFilterMod);
        }

        private void ModTreeListView_NodeExpanded(object sender, TreeListNodeEventArgs e)
        {
            ForceRefreshStatus(e.Node);
        }

        private void ModTreeListView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeListViewHitInfo hitInfo = ModTreeListView.CalcHitInfo(e.GetPosition(ModTreeListView));
            // A click that hits no row disables the context menu.
            if (hitInfo is null || hitInfo.RowHandle == GridControl.InvalidRowHandle)
            {
                Vm.ContextMenuIsEnabled = false;
                return;
            }

            ItemRow row = ModTreeListView.GetNodeByRowHandle(hitInfo.RowHandle)?.Content as ItemRow;
            if (row == null)
            {
                Vm.ContextMenuIsEnabled = false;
                return;
            }
            // Right click also selects the row. The module menu is then rebuilt for it with
            // copy/paste entries and extra context items, and it is enabled only if it ends up
            // non-empty.
            Vm.SelectedItemMod = row;
            Vm.CopyPaste.RefreshMenu(Vm.CopyPaste.ModuleMenu, row, "ModCopy", "ModPaste");
            Vm.AppendContextItems(Vm.CopyPaste.ModuleMenu, row);
            Vm.ContextMenuIsEnabled = Vm.CopyPaste.ModuleMenu.Count > 0;
        }

        private void ModTreeListControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The shortcuts work only while this workspace flag is set.
            if (!WorkSpace.Instance.CmdFeature0124)
            {
                return;
            }
            // Exact match, so Ctrl held together with Shift or Alt is ignored.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                return;
            }
            // While a text box has focus, Ctrl+C and Ctrl+V are left to the text box.
            if (Keyboard.FocusedElement is System.Windows.Controls.Primitives.TextBoxBase)
            {
                return;
            }

            if (e.Key == Key.C)
            {
                Vm.ExecutePanelCommand("ModCopy");
                // Marking the key handled in the preview stage stops it from reaching the tree
                // list's own KeyDown handling.
                e.Handled = true;
            }
            else if (e.Key == Key.V)
            {
                Vm.ExecutePanelCommand("ModPaste");
                e.Handled = true;
            }
        }
    }
}
