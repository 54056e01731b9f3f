/*
 * Code-behind for a WPF user control that shows project items in a DevExpress tree list. It
 * expands or collapses nodes by item kind, allows dragging only module records and passes each
 * drop to the view model, anchors fly-outs to the clicked bar item, and hides rows whose item is
 * not visible. Check-state changes are debounced through a 50 ms dispatcher timer before the view
 * model refreshes command visibility. The view model is read from DataContext on every access, so
 * each handler needs a ProjectItemsViewModel to be bound before it fires.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    public partial class ProjectItemsUc : UserControl
    {
        #region Constructors
        public ProjectItemsUc()
        {
            InitializeComponent();
            // The timer must exist before any check-state event arrives, because
            // OnNodeCheckStateChanged calls Start on it without a null check.
            InitTimerDelayIsElementVisible();
        }
        #endregion

        #region Private Variables
        private DispatcherTimer _timerDelayIsElementVisible;

        /// <summary>
        /// Yields null when DataContext is unset or of another type, and no handler below checks
        /// for that.
        /// </summary>
        private ProjectItemsViewModel Vm => DataContext as ProjectItemsViewModel;

        #endregion

        #region Events

        private void OnSmartExpandEvent(object sender, RoutedEventArgs e)
        {
            // The iterator covers the tree's nodes so every level can be set in one pass.
            var nodeIterator = new TreeListNodeIterator(treeListViewModules.Nodes, true);
            while (nodeIterator.MoveNext())
            {
                if (nodeIterator.Current != null)
                {
                    var pItem = (ProjectItem)nodeIterator.Current.Content;
                    if (pItem != null)
                    {
                        // Only submaster nodes stay open, and every other item, modules included,
                        // is collapsed.
                        if (pItem.IsSubmaster)
                        {
                            nodeIterator.Current.IsExpanded = true;
                        }
                        else
                        {
                            nodeIterator.Current.IsExpanded = false;
                        }
                    }
                }
            }
        }

        private void OnSmartExpandGroupEvent(object sender, RoutedEventArgs e)
        {
            var nodeIterator = new TreeListNodeIterator(treeListViewModules.Nodes, true);
            while (nodeIterator.MoveNext())
            {
                if (nodeIterator.Current != null)
                {
                    var pItem = (ProjectItem)nodeIterator.Current.Content;
                    if (pItem != null)
                    {
                        // Unlike smart expand, module nodes are opened here as well, so groups
                        // show their contents one level deeper.
                        if (pItem.IsSubmaster || pItem.IsModule)
                        {
                            nodeIterator.Current.IsExpanded = true;
                        }
                        else
                        {
                            nodeIterator.Current.IsExpanded = false;
                        }
                    }
                }
            }
        }


        private void On_StartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            // A single non-module record cancels the whole drag; for example, two modules and one
            // other item selected together drag nothing.
            foreach (var source in e.Records)
                if (!((ProjectItem)source).IsModule)
                {
                    e.AllowDrag = false;
                    e.Handled = true;
                    break;

                }
        }

        ///<summary>
        ///Occurs when a user drags the mouse over the record.
        ///</summary>
        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            var targetRecord = e.TargetRecord as ProjectItem;
            // Drops are refused on non-module rows and where there is no target record, such as
            // empty space.
            if (targetRecord == null || !targetRecord.IsModule)
                e.Effects = DragDropEffects.None;
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // The payload is the record package built by the grid's own drag source; other data
            // yields null and the drop is ignored.
            var recordData = e.Data.GetData(typeof(RecordDragDropData));
            var targetRecord = (ProjectItem)e.TargetRecord;
            if (targetRecord != null && recordData != null)
            {
                var array = ((RecordDragDropData)recordData).Records;
                // Records are moved one at a time in array order, all with the same target and
                // drop position.
                foreach (var item in array)
                {
                    Vm.MoveItemByDragAndDrop((ProjectItem)item, targetRecord, e.DropPosition);
                }
                // Marking the drop handled keeps the grid from applying its own move on top of the
                // view model's.
                e.Handled = true;
            }
        }
        ///<summary>
        ///Occurs when a Drag &amp; Drop operation completes.
        ///</summary>
        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Handled = true;
        }

        private void OnNodeCheckStateChanged(object sender, TreeListNodeEventArgs e)
        {
            // While the view model is busy, check changes schedule no refresh.
            if (!Vm.IsWorking)
            {
                _timerDelayIsElementVisible.Start();
            }
        }

        #endregion

        #region Private Actions.

        private void InitTimerDelayIsElementVisible()
        {
            _timerDelayIsElementVisible = new DispatcherTimer();
            // The timer stays idle until a check-state change starts it.
            _timerDelayIsElementVisible.Stop();
            _timerDelayIsElementVisible.Interval = TimeSpan.FromMilliseconds(50);
            _timerDelayIsElementVisible.Tick += OnTimerDelayIsElementVisibleEvent;
        }

        private void OnTimerDelayIsElementVisibleEvent(object sender, EventArgs e)
        {
            // Stopping on the first tick makes each start one-shot, so a burst of check changes
            // within 50 ms gives a single refresh.
            _timerDelayIsElementVisible.Stop();
            Vm.UpdateCommandVisibility();
        }

        private void OnFlyOutCloneClick(object sender, ItemClickEventArgs e)
        {
            // The fly-out opens next to the bar item that was clicked, not at a fixed spot.
            FlyOutClone.PlacementTarget = e.Link.LinkControl;
            // Each click toggles the fly-out, and the outer view model is then told which fly-out
            // changed; the other three fly-out handlers follow the same pattern.
            Vm.FlyOutClone.IsOpen = !Vm.FlyOutClone.IsOpen;
            Vm.MmVm.FlyOutChanged(Vm.FlyOutClone);
        }
        private void OnFlyOutLogSettingsClick(object sender, ItemClickEventArgs e)
        {
            FlyOutLogSettings.PlacementTarget = e.Link.LinkControl;
            Vm.FlyOutLogSettings.IsOpen = !Vm.FlyOutLogSettings.IsOpen;
            Vm.MmVm.FlyOutChanged(Vm.FlyOutLogSettings);
        }
        private void OnFlyOutPasteClick(object sender, ItemClickEventArgs e)
        {
            FlyOutPaste.PlacementTarget = e.Link.LinkControl;
            Vm.FlyOutPaste.IsOpen = !Vm.FlyOutPaste.IsOpen;
            Vm.MmVm.FlyOutChanged(Vm.FlyOutPaste);

        }
        private void OnFlyOutAddressClick(object sender, ItemClickEventArgs e)
        {
            FlyOutAddress.PlacementTarget = e.Link.LinkControl;
            Vm.FlyOutAddress.IsOpen = !Vm.FlyOutAddress.IsOpen;
            Vm.MmVm.FlyOutChanged(Vm.FlyOutAddress);

        }

        /// <summary>
        /// The current row becomes the source the paste fly-out copies from.
        /// </summary>
        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            Vm.RowCopied = Vm.CurrentItem;
        }

        private void OnDeleteClick(object sender, ItemClickEventArgs e)
        {
            // Acts on checked rows, not on the current or selected row.
            Vm.RemoveCheckedRows();
        }

        /// <summary>
        /// Toggles the panel: it hides the search panel when it is already shown.
        /// </summary>
        public void ShowSearchPanel()
        {
            if (treeListViewModules.ActualShowSearchPanel)
            {
                treeListViewModules.Commands.HideSearchPanel.Execute(null);
            }
            else
            {
                treeListViewModules.Commands.ShowSearchPanel.Execute(true);
            }
        }

        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            Vm.PanelDetailsIsActive = true;
        }

        private void TreeListViewModules_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            // The node is null when the double-click lands outside a data row, such as on a
            // header.
            TreeListNode rowNode = treeListViewModules.GetNodeByRowHandle(e.HitInfo.RowHandle);
            if (rowNode != null)
            {
                rowNode.IsExpanded = !rowNode.IsExpanded;
            }
            return;
        }

        private void HideRows(object sender, TreeListNodeFilterEventArgs e)
        {
            var item = e.Node.Content as ProjectItem;
            if (item != null && !item.IsVisible)
            {
                e.Visible = false;
            }
            // Items that are null or visible are left with the grid's visibility value, and only
            // invisible items are forced hidden.
            e.Handled = true;
        }
        #endregion



    }
}
