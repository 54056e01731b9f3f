/*
 * Code-behind for the project tree panel. It expands or collapses tree nodes, allows drag and drop
 * only for location, module and function rows, and swaps tree orders on drop. It delays
 * command-visibility updates after check changes through a 50 ms timer, toggles the filter, log
 * and signals flyouts, and maps Ctrl+C and Ctrl+V to copy and paste-child commands. Panel data
 * lives in the view model reached through DataContext. The timer and the _DropDone flag are kept
 * here, and the flag links the drop handler to the drag-complete handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.WorkSpace;

namespace FENTATIA.UI.MainPanel.PanelProject
{
    /// <summary>
    /// Interaction logic for PanelProjectUc.xaml
    /// </summary>
    public partial class PanelProjectUc : UserControl
    {
        /// <summary>
        /// Groups bursts of check changes: each change starts the timer, and its tick stops it and
        /// updates command visibility once.
        /// </summary>
        private DispatcherTimer _timerDelayChecked;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelProjectUc"/> class.
        /// </summary>
        public PanelProjectUc()
        {
            InitializeComponent();

            // Add a delayed session to vm
            InitTimerDelayChecked();
        }

        /// <summary>
        /// Gets the main panel view model.
        /// </summary>
        private MainPanelViewModel Vm
        {
            get
            {
                // Null when DataContext is not a MainPanelViewModel; the handlers below use Vm
                // without checking.
                return DataContext as MainPanelViewModel;
            }
        }

        /// <summary>
        /// Expands a location node only when its Id equals its ParentLocId, and collapses every
        /// other location and all non-location rows. For example, location 1 with ParentLocId 1
        /// opens, while location 4 with ParentLocId 1 closes.
        /// </summary>
        private void OnSmartExpandEvent(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Grid.TreeListNodeIterator iterator = new DevExpress.Xpf.Grid.TreeListNodeIterator(LocTreeListView.Nodes, true);

            while (iterator.MoveNext())
            {
                if (iterator.Current != null)
                {
                    ItemRow row = (ItemRow)(iterator.Current).Content;
                    if (row != null)
                    {
                        if (row.IsLocation)
                        {
                            iterator.Current.IsExpanded = (row.Id == row.ParentLocId);
                        }
                        else
                        {
                            iterator.Current.IsExpanded = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands every node whose content is a non-null row, whatever its kind.
        /// </summary>
        private void OnSmartExpandAllEvent(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Grid.TreeListNodeIterator iterator = new DevExpress.Xpf.Grid.TreeListNodeIterator(LocTreeListView.Nodes, true);

            while (iterator.MoveNext())
            {
                if (iterator.Current != null)
                {
                    ItemRow row = (ItemRow)(iterator.Current).Content;
                    if (row != null)
                    {
                        iterator.Current.IsExpanded = true;
                    }
                }
            }
        }


        /// <summary>
        /// Set by the drop handler and cleared by the drag-complete handler, which uses it to
        /// recognise a drag that ended without a drop.
        /// </summary>
        private bool _DropDone = false;

        private void On_StartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            _DropDone = false;

            // A single record that is not a location, module or function cancels the whole drag.
            foreach (ItemRow f in e.Records)
            {
                if (!f.IsLocation && !f.IsModule && !f.IsFunction)
                {
                    e.AllowDrag = false;
                    e.Handled = true;
                    break;
                }
            }
        }

        private void On_DragRecordOver(object sender, DragRecordOverEventArgs e)
        {
            ItemRow row2 = e.TargetRecord as ItemRow;

            // Shows the no-drop effect over rows of other kinds; a null target leaves the effects
            // unchanged.
            if (row2 != null && !row2.IsLocation && !row2.IsModule && !row2.IsFunction)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void On_DragDropRecordEvent(object sender, DropRecordEventArgs e)
        {
            // Set before the null-target return, so the complete handler also skips its fallback
            // when the drop lands on no row.
            _DropDone = true;

            object recordDragDropData = e.Data.GetData(typeof(RecordDragDropData));

            ItemRow row2 = (ItemRow)e.TargetRecord;
            if (row2 == null)
            {
                return;
            }

            IList<ItemRow> itemRows = new List<ItemRow>();

            // Each dragged row swaps ProjectTreeOrder with the target, and the target keeps its
            // latest value. For example, rows A(2) and B(5) dropped on T(9) give A=9 and T=2 after
            // the first pass, then B=2 and T=5.
            foreach (ItemRow f in ((RecordDragDropData)recordDragDropData).Records)
            {
                itemRows.Add(f);

                int drag = f.ProjectTreeOrder;
                int drop = row2.ProjectTreeOrder;

                f.ProjectTreeOrder = drop;
                row2.ProjectTreeOrder = drag;
            }

            // Refreshes the sorted view so it shows the swapped orders before the view model
            // updates ordinals with the drop position.
            Vm.ProjectTreeOrderItemListViewSource.Refresh();
            Vm.UpdateLocationOrdinal(itemRows, row2, e.DropPosition);

        }

        private void On_DragDropCompleteEvent(object sender, CompleteRecordDragDropEventArgs e)                         
        {
            // Runs only when no drop happened and exactly one record was dragged; location 1 then
            // gets its own Id as ParentLocId.
            if (!_DropDone && e.Records.Length == 1) 
            {
                foreach (ItemRow row in e.Records)
                {
                    if (row != null &&
                        (row.IsLocation && row.Id == 1))
                    {
                        row.ParentLocId = row.Id;
                    }
                }

            }
            _DropDone = false;
            e.Handled = true;
        }

        /// <summary>
        /// Ignored while the main view is waiting; otherwise it starts the delay timer so that
        /// several quick checks cause a single update.
        /// </summary>
        private void OnNodeCheckedChanged(object sender, DevExpress.Xpf.Grid.TreeList.TreeListNodeEventArgs e)
        {
            // Launch command visibility update
            if (!Vm.MainViewViewModel.MainViewIsWaiting)
            {
                _timerDelayChecked.Start();
            }
        }

        /// <summary>
        /// Init and add a delayed mechanism to efficiently avoid too much view updating while in interaction.
        /// </summary>
        private void InitTimerDelayChecked()
        {
            // Add a delayed session to vm
            _timerDelayChecked = new DispatcherTimer();
            _timerDelayChecked.Stop();
            // The 50 ms delay is the window in which repeated check changes are grouped.
            _timerDelayChecked.Interval = TimeSpan.FromMilliseconds(50);
            _timerDelayChecked.Tick += this.OnTimerDelayCheckedEvent;
        }

        /// <summary>
        /// On delayed timer tick, updates the command visibility once.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerDelayCheckedEvent(object sender, EventArgs e)
        {
            // Stopping first makes each burst end in a single update; without it the timer would
            // fire every 50 ms.
            _timerDelayChecked.Stop();
            Vm.UpdateCommandVisibility();
        }

        /// <summary>
        /// On filter button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterClick(object sender, ItemClickEventArgs e)
        {
            // Anchors the flyout to the clicked bar item, toggles IsOpen so a second click closes
            // it, then notifies the view model which flyout changed; the next two handlers follow
            // the same pattern.
            FlyOutFilter.PlacementTarget = (e.Link).LinkControl;
            Vm.FlyOutFilterPrj.IsOpen = !Vm.FlyOutFilterPrj.IsOpen;
            Vm.FlyOutChanged(Vm.FlyOutFilterPrj);
        }

        private void OnSetLogClick(object sender, ItemClickEventArgs e)
        {
            FlyOutSetLog.PlacementTarget = (e.Link).LinkControl;
            Vm.FlyOutLogSettings.IsOpen = !Vm.FlyOutLogSettings.IsOpen;
            Vm.FlyOutChanged(Vm.FlyOutLogSettings);
        }

        private void OnSignalsDbInfoClick(object sender, ItemClickEventArgs e)
        {
            FlyOutSignalsDbInfo.PlacementTarget = (e.Link).LinkControl;
            Vm.FlyOutSignalsDbInfo.IsOpen = !Vm.FlyOutSignalsDbInfo.IsOpen;
            Vm.FlyOutChanged(Vm.FlyOutSignalsDbInfo);
        }

        private void LocTreeListControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts need the feature flag and Control alone, so Ctrl+Shift does not match.
            // They are also skipped when a text box has focus, so normal text copy and paste still
            // work.
            if (!WorkSpace.Instance.CmdFeature0124) return;
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return;
            if (Keyboard.FocusedElement is System.Windows.Controls.Primitives.TextBoxBase)
                return;

            if (e.Key == Key.C)
            {
                Vm.ExecutePanelCommand("LocCopy");
                e.Handled = true;
            }
            else if (e.Key == Key.V)
            {
                Vm.ExecutePanelCommand("LocPasteChild");
                e.Handled = true;
            }
        }

        private void LocTreeListView_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is TreeListView)
            {
                // Builds the menu from the first selected row, which may not be the row under the
                // pointer. The menu is enabled only when it has at least one entry.
                if (LocTreeListControl.SelectedItems.Count > 0)
                {
                    ItemRow itemRow = (ItemRow)LocTreeListControl.SelectedItems[0];
                    if (itemRow != null)
                    {
                        Vm.UpdateProjectContextMenu(itemRow);
                        Vm.ContextMenuIsEnabled = (Vm.ContextMenuPrj != null && Vm.ContextMenuPrj.Count > 0);
                    }
                }
            }
        }
    }
}
