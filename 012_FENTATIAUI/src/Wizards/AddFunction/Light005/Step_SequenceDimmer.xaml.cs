/*
 * Edits a sequence dimmer's list of actions in a grid bound to a working ObservableCollection.
 * Showing the page copies the item's actions into the collection and attaches the drag handlers;
 * hiding writes the grid rows back and detaches the handlers. Each action carries an Order that is
 * treated as 1-based. Add, delete, the up and down buttons and drag-and-drop all rewrite Order
 * values rather than positions in the collection, and the grid is then re-sorted on the Order
 * column. A drag starts only after a button, add, delete or focus change has cleared
 * _isDragAndDropDisabled and a mouse press has set _allowCopy.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    public partial class Step_SequenceDimmer : WizardStepPage
    {
        /// <summary>
        /// Every drag handler checks this gate. Each operation sets it true while it runs, and the
        /// button, add, delete and focus handlers set it false when they finish, so dragging stays
        /// off from show until one of them runs.
        /// </summary>
        public bool _isDragAndDropDisabled = true;
        #region drag and drop
        /// <summary>
        /// Set by a press on the grid and cleared after a drag attempt over a row element, so one
        /// press starts at most one drag.
        /// </summary>
        bool dragStarted = false;
        /// <summary>
        /// The mouse-move handler calls DoDragDrop only while this is true. Presses and the up
        /// button set it; the down button and MoveDown clear it.
        /// </summary>
        private bool _allowCopy;
        /// <summary>
        /// The row handle where the last drag ended. A new drag begins only when the pointer is
        /// over a different handle.
        /// </summary>
        int oldRowHandle;
        int tmpRowHandle;
        /// <summary>
        /// The row handle under the press. The drag carries this value, and the drop reads it as
        /// the source row.
        /// </summary>
        int pressedRowHandle;

        #endregion

        #region Constructors
        public Step_SequenceDimmer(FunctionItemSignalSequenceDimmer funItem, BaseKey header, bool collapsable = true)
        {
            _isDragAndDropDisabled = true;
            InitializeComponent();
            UIStepName = header;
            FiActions = funItem;
            IsCollapsable = true;
            AddFunctionItem(FiActions);

            // The collection starts empty and is filled from the item's actions on each show.
            ObservableActions = new ObservableCollection<FunctionItemSignalSequenceDimmer.SequenceDimmerAction>();
            LocalizeComponent();
        }
        #endregion

        #region Properties

        public FunctionItemSignalSequenceDimmer FiActions { get; set; }
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        private FnViewModel WizardViewModel => (FnViewModel) IWizardViewModel;

        public ObservableCollection<FunctionItemSignalSequenceDimmer.SequenceDimmerAction> ObservableActions
        {
            get;
            set;
        }

        private FunctionItemSignalSequenceDimmer.SequenceDimmerAction SelectedSignalViewModel { get; set; }
        #endregion

        #region Methods

        protected override void OnBeforeShow()
        {
            _isDragAndDropDisabled = true;
            uwpHeader.DataContext = WizardViewModel;
            foreach (var action in FiActions.Actions)
            {
                ObservableActions.Add(action);
            }

            dtgSignalsView.DataContext = FiActions;
            dtgSignalsView.ItemsSource = ObservableActions;
            SetOptionsForDragAndDrop();
        }

        /// <summary>
        /// The grid's rows replace the function item's actions before the collection is cleared,
        /// so rows added in the grid are kept and rows deleted in the grid are removed.
        /// </summary>
        protected override void OnBeforeHide()
        {
            _isDragAndDropDisabled = true;
            uwpHeader.DataContext = null;
            // Clearing first makes the written list exactly the grid's rows, in collection order.
            // Contains keeps an action instance that is listed twice from being written twice.
            FiActions.Actions.Clear();
            foreach (var action in ObservableActions)
            {
                if (!FiActions.Actions.Contains(action))
                {
                    FiActions.AddSequenceAction(action);
                }
            }

            // The grid is detached before the collection is cleared. Removing the handlers keeps
            // the next show from attaching a second copy of each.
            dtgSignalsView.ItemsSource = null;
            ObservableActions.Clear();
            UnSetOptionsForDragAndDrop();
        }

        public override void OnBeforeAdvancedHide()
        {
            _isDragAndDropDisabled = true;
            FiActions.Reset();
            // Removes from the last index down, for example indices 2, 1 then 0 with 3 rows, so
            // each index is still valid when it is used.
            for (var i = ObservableActions.Count; i > 0; i--)
            {
                ObservableActions.Remove(ObservableActions[i - 1]);
            }

            FiActions.Actions.Clear();
        }

        private void LocalizeComponent()
        {
            coIPercentage.Header = UILabels.Action.Localize();
            coItemDelay.Header = UILabels.PauseToNextSec.Localize();
            coItemDelayMin.Header = UILabels.PauseToNextMin.Localize();
            coItemRequestedStatus.Header = UILabels.OptionalAction.Localize();
            btnUp.ToolTip = UILabels.MoveUp.Localize();
            btnDown.ToolTip = UILabels.MoveDown.Localize();
            btnDelete.ToolTip = UILabels.Delete.Localize();
            btnAdd.ToolTip = UILabels.Add.Localize();
        }

        #region Drag and Drop Methods
        /// <summary>
        /// Must be paired with UnSetOptionsForDragAndDrop on every hide; otherwise each show adds
        /// the handlers again and every event runs them more than once.
        /// </summary>
        public void SetOptionsForDragAndDrop()
        {
            dtgSignalsView.AllowDrop = true;
            dtgSignalsView.PreviewMouseDown += View_PreviewMouseDown;
            dtgSignalsView.PreviewMouseMove += View_PreviewMouseMove;
            dtgSignalsView.DragOver += View_DragOver;
            dtgSignalsView.Drop += View_Drop;
        }

        public void UnSetOptionsForDragAndDrop()
        {
            dtgSignalsView.AllowDrop = false;
            dtgSignalsView.PreviewMouseDown -= View_PreviewMouseDown;
            dtgSignalsView.PreviewMouseMove -= View_PreviewMouseMove;
            dtgSignalsView.DragOver -= View_DragOver;
            dtgSignalsView.Drop -= View_Drop;
        }

        /// <summary>
        /// Turns copy on, which the mouse-move handler needs to begin a drag, and allows
        /// dragging again once the move is done.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            _allowCopy = true;
            _isDragAndDropDisabled = true;
            var currentRow = dtgSignalsView.GetFocusedRow();
            if (currentRow != null)
            {
                var currentAction = currentRow as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
                MoveUp(currentAction);
                SetSortingAscending();
            }

            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Moves change Order values and not positions in the collection, so sorting on the Order
        /// column is what shows the rows in their new order.
        /// </summary>
        public void SetSortingAscending()
        {
            var columnOrder = dtgSignalsView.Columns["Order"];
            columnOrder.SortOrder = ColumnSortOrder.Ascending;
            dtgSignalsView.SortBy(dtgSignalsView.Columns["Order"]);
        }

        /// <summary>
        /// Clears copy, so no drag can start until the next press sets it again.
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            _allowCopy = false;
            _isDragAndDropDisabled = true;
            var currentRow = dtgSignalsView.GetFocusedRow();
            if (currentRow != null)
            {
                var currentAction = currentRow as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
                MoveDown(currentAction);
                SetSortingAscending();
            }

            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Swaps Order with the row one above, and a row with Order 1 stays as it is. For example,
        /// with Order 3 the row holding 2 takes 3 and this row takes 2. The post-increment then
        /// changes the searched value to 3, and with distinct orders only the row just swapped
        /// holds 3, so no second swap happens. Only Order properties change, not the collection, so
        /// the foreach is not disturbed.
        /// </summary>
        private void MoveUp(FunctionItemSignalSequenceDimmer.SequenceDimmerAction currenSignal)
        {
            _isDragAndDropDisabled = true;
            var currentOrder = currenSignal.Order;
            if (currentOrder > 1)
            {
                foreach (var sigView in ObservableActions)
                {
                    if (sigView.Order == (currentOrder - 1))
                    {
                        sigView.Order = currentOrder++;
                        currenSignal.Order--;
                    }
                }
            }
            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Swaps Order with the row one below, for example Order 2 with the row holding 3. If no
        /// row holds Order + 1, as for the last row, nothing changes. The post-decrement moves the
        /// searched value to 2, which only the row just swapped now holds.
        /// </summary>
        public void MoveDown(FunctionItemSignalSequenceDimmer.SequenceDimmerAction currenSignal)
        {
            _isDragAndDropDisabled = true;
            _allowCopy = false;
            var currentOrder = currenSignal.Order;
            foreach (var sigView in ObservableActions)
            {
                if (sigView.Order == (currentOrder + 1))
                {
                    sigView.Order = currentOrder--;
                    currenSignal.Order++;
                }
            }
            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Removes the focused action and closes the gap in Order: with orders 1 to 4 and row 2
        /// deleted, rows 3 and 4 become 2 and 3. Nothing happens when no action row is focused.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            if (SelectedSignalViewModel != null)
            {
                var removedOrdinal = SelectedSignalViewModel.Order;
                ObservableActions.Remove(SelectedSignalViewModel);
                foreach (var action in ObservableActions.Where(act => act.Order >= removedOrdinal).ToList())
                {
                    action.Order--;
                }
            }

            _isDragAndDropDisabled = false;
        }

        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            // Delete uses this row. A focused row that is not an action gives null.
            SelectedSignalViewModel =
                dtgSignalsView.GetFocusedRow() as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
            _isDragAndDropDisabled = false;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            // New rows go at the end, so with 3 rows the new one gets Order 4. It starts with
            // delay 2, 0 percent, option -1, the item's percentage limits and the event label for
            // 0.
            var newAction = new FunctionItemSignalSequenceDimmer.SequenceDimmerAction
            {
                LabelGeneratorPartNumber = WizardViewModel.CurrentFunction.RawFunction.PartNumber,
                Delay = 2,
                MinSetPercentage = FiActions.MinSetPercentage,
                MaxSetPercentage = FiActions.MaxSetPercentage,
                Order = ObservableActions.Count + 1,
                SelectedOption = -1,
                SetPercentage = 0,
                SequenceSelectedActionLabel = WizardViewModel.RawFunction.StateLabel.GetEventLabel(0)
            };
            newAction.AddAvailablesOptions();
            ObservableActions.Add(newAction);
            _isDragAndDropDisabled = false;
        }


        /// <summary>
        /// Starts a drag once the pointer, with a press pending, reaches a row handle other than
        /// oldRowHandle. The data carries the pressed row's handle, not the handle under the
        /// pointer.
        /// </summary>
        void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragAndDropDisabled)
                return;
            var rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
            tmpRowHandle = rowHandle;

            if (dragStarted && tmpRowHandle != oldRowHandle)
            {
                var data = CreateDataObject(pressedRowHandle);
                var element = dtgSignalsView.View.GetRowElementByMouseEventArgs(e);
                if (element != null)
                {
                    try
                    {
                        // DoDragDrop blocks until the drop finishes; if it throws, the drag simply
                        // ends.
                        if (_allowCopy)
                        {
                            DragDrop.DoDragDrop(element, data,
                                DragDropEffects.Copy | DragDropEffects.Move);
                        }
                    }
                    catch
                    {
                        dragStarted = false;
                    }

                    // Storing the current handle and clearing the pending press stops this press
                    // from starting another drag. With no row element under the pointer, the press
                    // stays pending.
                    oldRowHandle = tmpRowHandle = rowHandle;
                    dragStarted = false;
                }
            }
        }

        /// <summary>
        /// Every press turns copy on, so the next drag is possible.
        /// </summary>
        void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _allowCopy = true;
            if (_isDragAndDropDisabled)
                return;
            var rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
            pressedRowHandle = rowHandle;
            dragStarted = true;
        }

        void View_DragOver(object sender, DragEventArgs e)
        {
            if (_isDragAndDropDisabled)
                return;
            // Holding Ctrl shows Copy and otherwise Move; anywhere outside a row, the drop is
            // refused with None.
            var rowElement =
                dtgSignalsView.View.GetRowElementByTreeElement(e.OriginalSource as DependencyObject);
            if (rowElement != null)
                e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        /// <summary>
        /// Swaps Order between the dragged row and the row it is dropped on, then re-sorts. Drops
        /// made with Ctrl held, drops without int data, and drops outside a data row do nothing.
        /// The target is looked up by list index in ObservableActions, which is the grid's
        /// ItemsSource.
        /// </summary>
        void View_Drop(object sender, DragEventArgs e)
        {
            if (_isDragAndDropDisabled)
                return;
            if (!e.Data.GetDataPresent(typeof(int)))
                return;
            var sourceRowHandle = (int) e.Data.GetData(typeof(int));
            var moveCommand = dtgSignalsView.GetRow(sourceRowHandle) as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
            var targetRowHandle =
                dtgSignalsView.View.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
            var targetDataRow = dtgSignalsView.GetListIndexByRowHandle(targetRowHandle);

            if (!IsCopyEffect(e) && moveCommand != null && targetRowHandle >= 0 && targetDataRow >= 0)
            {
                var targetViewModel = dtgSignalsView.DataContext as FunctionItemSignalSequenceDimmer;
                if (targetViewModel != null)
                {
                    var copy = ObservableActions[targetDataRow];
                    var hasDragAndDropped = SwapGridRows(moveCommand, copy);
                    if (hasDragAndDropped)
                    {
                        SetSortingAscending();
                    }
                }
            }
        }

        /// <summary>
        /// Exchanges Order values rather than positions, so dropping Order 1 onto Order 4 gives 4
        /// and 1 and leaves rows 2 and 3 untouched. Returns false for a null row or for equal
        /// orders, such as a drop onto the same row, and the caller then skips re-sorting.
        /// </summary>
        private bool SwapGridRows(FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpDrag,
            FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpDrop)
        {
            if (tmpDrag != null && tmpDrop != null)
            {
                var currentSignal = tmpDrag;
                var targetSingnal = tmpDrop;
                var oldOrder = currentSignal.Order;
                var newOrder = targetSingnal.Order;
                if (oldOrder != newOrder)
                {
                    targetSingnal.Order = oldOrder;
                    currentSignal.Order = newOrder;
                }
                return oldOrder != newOrder;
            }
            return false;
        }

        bool IsCopyEffect(DragEventArgs e)
        {
            return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
        }

        /// <summary>
        /// The handle is stored under the int type format, which is the format Drop checks for and
        /// reads back.
        /// </summary>
        DataObject CreateDataObject(int rowHandle)
        {
            var data = new DataObject();
            data.SetData(typeof(int), rowHandle);
            return data;
        }
        #endregion

        #endregion
    }
}
