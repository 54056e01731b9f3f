/*
 * Runs a wizard page where the user edits an ordered list of sequence dimmer actions in a
 * DevExpress grid. On show, the function item's actions are copied into ObservableActions, which
 * the grid displays. On hide, that working list is written back into the function item and
 * emptied; on advanced hide, the function item is reset and both lists are cleared. Each action's
 * position is held in its Order value, which add, delete, the up/down buttons and drag-and-drop
 * all rewrite; the buttons and drag-and-drop then sort the grid by its Order column. Drag handlers
 * are attached on show, detached on hide, and do nothing while _isDragAndDropDisabled is true.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Controls;
using FunctionItemSignalSequenceDimmer = FENTATIA.Model.Core.Functions.FunctionItemSignalSequenceDimmer;
using SequenceDimmerAction = FENTATIA.Model.Core.Functions.FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Common;
using FENTATIA.Localization.Keys;
using System.Windows.Markup;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_SequenceDimmer.xaml
    /// </summary>
    public partial class Step_SequenceDimmer : WizardStepPage, IComponentConnector
    {
        #region Properties

        public FunctionItemSignalSequenceDimmer FiActions { get; set; }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        /// <summary>
        /// Casts the shared wizard view model, so this page throws InvalidCastException if the
        /// wizard's model is not an FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }

        /// <summary>
        /// Working copy of the actions that the grid shows between OnBeforeShow and OnBeforeHide;
        /// the function item's own list is only updated on hide.
        /// </summary>
        public ObservableCollection<SequenceDimmerAction> ObservableActions { get; set; }

        /// <summary>
        /// Row cached by the focus-change handler; the delete button removes this row, not the row
        /// under the mouse.
        /// </summary>
        private SequenceDimmerAction SelectedSignalViewModel { get; set; }
        #endregion

        #region Drag and Drop

        /// <summary>
        /// Set by a mouse press on the grid and cleared once a drag has run, so each drag needs a
        /// new press.
        /// </summary>
        private bool dragStarted = false;

        // Local bool that will be used when drag and drop will be performed : It will reduce dragging conflict
        public bool _isDragAndDropDisabled = true;

        // Used by drag and drop events
        private int oldRowHandle;

        // Used by drag and drop event
        private int tmpRowHandle;

        // Row handle under the pointer when the mouse was pressed
        private int pressedRowHandle;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="funItem">Function Item view model</param>
        /// <param name="header">Header label Key (localization)</param>
        /// <param name="collapsable">Not used; collapsing is always enabled</param>
        public Step_SequenceDimmer(FunctionItemSignalSequenceDimmer funItem,
            BaseKey header, bool collapsable = true)
        {
            // Drag handlers return early while this is true; only the button and focus handlers
            // set it back to false, so no drag starts until the user has used one of them.
            _isDragAndDropDisabled = true;
            this.InitializeComponent();
            UIStepName = header; // set page header
            FiActions = funItem; // set function item
            IsCollapsable = true;
            AddFunctionItem(FiActions); // add function item to page
            ObservableActions = new ObservableCollection<SequenceDimmerAction>();
            LocalizeComponent();
        }
        #endregion

        #region Events

        #region Page Events
        /// <summary>
        /// Occurs before page is displayed
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Show and hide both switch drag-and-drop off again, so a page that is shown again
            // starts with it disabled.
            _isDragAndDropDisabled = true;
            Random allocator = new Random();
            // Next(1000000000) gives 0 to 999,999,999, so two instances of this page are unlikely
            // to get the same radio group name.
            int valInput = allocator.Next(1000000000);
            string radioButtonGroupString = valInput.ToString();
            rbEnableIntelligentSequence.YesNoGroupName = radioButtonGroupString;
            fentatiaHeader.DataContext = WizardViewModel; // set datacontext to appropriate element
            // Appends without clearing, so this relies on OnBeforeHide having emptied
            // ObservableActions beforehand.
            foreach (SequenceDimmerAction action in FiActions.Actions)
            {
                ObservableActions.Add(action);
            }

            dtgSignalsView.DataContext = FiActions;
            rbEnableIntelligentSequence.DataContext = FiActions;
            dtgSignalsView.ItemsSource = ObservableActions;
            // Handlers are added on every show and removed in OnBeforeHide, which keeps one
            // subscription per handler while the page is visible.
            SetOptionsForDragAndDrop();
        }

        /// <summary>
        /// Occurs before page is hidden
        /// </summary>
        protected override void OnBeforeHide()
        {
            _isDragAndDropDisabled = true;
            fentatiaHeader.DataContext = null; // remove datacontext to appropriate element
            rbEnableIntelligentSequence.DataContext = null;

            // save current window information to pageviewmodel (in order to add to collection)
            FiActions.Actions.Clear();
            foreach (SequenceDimmerAction action in ObservableActions)
            {
                // Skips a second reference to the same action, so each action is added to the
                // function item once.
                if (!FiActions.Actions.Contains(action))
                {
                    FiActions.AddSequenceAction(action);
                }
            }

            // The grid is detached before the working list is emptied, so the grid no longer shows
            // that list.
            dtgSignalsView.ItemsSource = null;
            // Emptied so that the next OnBeforeShow, which only appends, does not show the actions
            // twice.
            ObservableActions.Clear();
            UnSetOptionsForDragAndDrop();
        }

        public override void OnBeforeAdvancedHide()
        {
            _isDragAndDropDisabled = true;
            FiActions.Reset();
            // Removes from the last index down to the first, so the indices still to be visited
            // stay valid after each removal.
            for (int i = ObservableActions.Count; i > 0; i--)
            {
                this.ObservableActions.Remove(this.ObservableActions[i - 1]);
            }

            FiActions.Actions.Clear();
        }

        #endregion

        #region Methods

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

        /// <summary>
        /// Must be paired with UnSetOptionsForDragAndDrop; each extra call adds every handler
        /// again.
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


        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;

            object obj = dtgSignalsView.GetFocusedRow();
            if (obj != null)
            {
                SequenceDimmerAction act = obj as SequenceDimmerAction;
                MoveUp(act);
                SetSortingAscending();
            }

            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Re-sorts the grid on the Order column so that rows appear in the order of their changed
        /// Order values.
        /// </summary>
        public void SetSortingAscending()
        {
            dtgSignalsView.Columns["Order"].SortOrder = ColumnSortOrder.Ascending;
            dtgSignalsView.SortBy(dtgSignalsView.Columns["Order"]);

        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            object obj = dtgSignalsView.GetFocusedRow();
            if (obj != null)
            {
                SequenceDimmerAction act = obj as SequenceDimmerAction;
                MoveDown(act);
                SetSortingAscending();
            }

            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Swaps Order with the row one place above. Example: a row with Order 3 finds the row with
        /// Order 2, which becomes 3, while the moved row becomes 2. The row with Order 1 is left
        /// unchanged.
        /// </summary>
        private void MoveUp(SequenceDimmerAction currenSignal)
        {
            _isDragAndDropDisabled = true;
            int selectedOrdinal = currenSignal.Order;
            if(selectedOrdinal > 1)
            {
                foreach (SequenceDimmerAction act in ObservableActions)
                {


                    if (act.Order == selectedOrdinal - 1)
                    {
                        // swap values
                        act.Order = selectedOrdinal++;
                        currenSignal.Order--;

                    }

                }
            }
            



            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Swaps Order with the row one place below. Example: Order 2 finds the row with Order 3,
        /// which becomes 2, while this row becomes 3. If no row holds the next ordinal, as for the
        /// last row, nothing changes.
        /// </summary>
        public void MoveDown(SequenceDimmerAction currenSignal)
        {
            _isDragAndDropDisabled = true;
            int selectedOrdinal = currenSignal.Order;

            foreach (SequenceDimmerAction act in ObservableActions)
            {

                if (act.Order == selectedOrdinal + 1)
                {
                    // swap values
                    act.Order = selectedOrdinal--;
                    currenSignal.Order++;


                }

            }



            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Closes the gap left by the removed row. Example: deleting Order 2 from 1,2,3,4 turns 3
        /// and 4 into 2 and 3. ToList takes a snapshot before the Order values change.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            if (SelectedSignalViewModel != null)
            {
                int removedOrdinal = SelectedSignalViewModel.Order;
                ObservableActions.Remove(SelectedSignalViewModel);

                foreach (
                    SequenceDimmerAction action in
                    ObservableActions.Where(act => act.Order >= removedOrdinal).ToList())
                {
                    action.Order--;
                }

            }
            _isDragAndDropDisabled = false;
        }

        /// <summary>
        /// Keeps SelectedSignalViewModel in step with the grid's focused row for the delete button.
        /// </summary>
        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender,
            FocusedRowHandleChangedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            SelectedSignalViewModel = dtgSignalsView.GetFocusedRow() as SequenceDimmerAction;
            _isDragAndDropDisabled = false;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            _isDragAndDropDisabled = true;
            SequenceDimmerAction newAction = new SequenceDimmerAction();
            newAction.LabelGeneratorPartNumber = WizardViewModel.CurrentFunction.RawFunction.PartNumber;
            newAction.Delay = 2;
            newAction.MinSetPercentage = FiActions.MinSetPercentage;
            newAction.MaxSetPercentage = FiActions.MaxSetPercentage;
            // Appends at the end, so with rows numbered 1..n the new row gets n+1.
            newAction.Order = ObservableActions.Count + 1;
            newAction.SelectedOption = -1;
            newAction.SetPercentage = 0;
            newAction.SequenceSelectedActionLabel = WizardViewModel.RawFunction.StateLabel.GetEventLabel(0);
            newAction.AddAvailablesOptions();
            ObservableActions.Add(newAction);
            _isDragAndDropDisabled = false;
        }

        #region DragAndDropHelper
        /// <summary>
        /// Starts a drag once the mouse, after a press, is over a different row handle than the one
        /// stored when the last drag ended. The data carries the pressed row's handle, not the
        /// current one.
        /// </summary>
        private void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {

            if (_isDragAndDropDisabled) return;
            int rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
             tmpRowHandle = rowHandle;

            if (dragStarted == true && tmpRowHandle != oldRowHandle)
            {
                DataObject dataObject = CreateDataObject(pressedRowHandle);
                FrameworkElement row = dtgSignalsView.View.GetRowElementByMouseEventArgs(e);
                // Reads the Dispatcher's private _disableProcessingCount by reflection. DoDragDrop
                // runs a nested message loop, which WPF refuses while dispatcher processing is
                // disabled, so the drag is skipped while that count is above zero.
                bool disableProcessing = (int)(typeof(System.Windows.Threading.Dispatcher).GetField("_disableProcessingCount", BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(System.Windows.Threading.Dispatcher.CurrentDispatcher) > 0;

                if (row != null && !disableProcessing)
                {
                    try
                    {
                        // Blocks until the drop or cancel ends; a failure only clears dragStarted.
                        DragDrop.DoDragDrop(row, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                    catch
                    {
                        this.dragStarted = false;
                    }
                    // Stores the handle where this drag began, so a further move over the same row
                    // does not start another drag.
                    oldRowHandle = tmpRowHandle = rowHandle;

                    dragStarted = false;
                }
            }
        }

        /// <summary>
        /// Only records the pressed row and arms dragStarted; the drag itself starts in
        /// View_PreviewMouseMove.
        /// </summary>
        private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_isDragAndDropDisabled) return;
            int rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
            pressedRowHandle = rowHandle;
            this.dragStarted = true;
        }

        /// <summary>
        /// Shows Copy while Ctrl is held and Move otherwise, but only over a grid row; anywhere
        /// else no drop is allowed.
        /// </summary>
        private void View_DragOver(object sender, DragEventArgs e)
        {
            if (_isDragAndDropDisabled) return;
            if (dtgSignalsView.View.GetRowElementByTreeElement(e.OriginalSource as DependencyObject) != null)
                e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        private void View_Drop(object sender, DragEventArgs e)
        {
            // The payload is the int row handle stored by CreateDataObject. Data from any other
            // source is ignored.
            if (!e.Data.GetDataPresent(typeof(int)))
                return;
            int sourceHandle = (int)e.Data.GetData(typeof(int));
            // Maps the handle from CreateDataObject back to its row; a handle with no row gives
            // null, which stops the move below.
            SequenceDimmerAction dragModel = (SequenceDimmerAction)dtgSignalsView.GetRow(sourceHandle);
            int targetHandle = dtgSignalsView.View.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
            // Row handle and list index must both be zero or more for the drop to count, so drops
            // outside data rows do nothing.
            int targetListIndex = dtgSignalsView.GetListIndexByRowHandle(targetHandle);

            // A drop made while Ctrl is held is a copy and changes nothing; only a move drop swaps
            // rows.
            if (!IsCopyEffect(e) && (dragModel != null) && (targetHandle >= 0 && targetListIndex >= 0))
            {
                int dragOrdinal = dragModel.Order;

                // The grid's DataContext is the function item from OnBeforeShow; the swap runs
                // only while that is set.
                if ((dtgSignalsView.DataContext as FunctionItemSignalSequenceDimmer) != null)
                {
                    // The list index addresses ObservableActions directly, because that collection
                    // is the grid's ItemsSource.
                    SequenceDimmerAction dropModel = ObservableActions[targetListIndex];

                    if (SwapGridRows(dragModel, dropModel))
                    {
                        SetSortingAscending();
                    }
                }
            }
        }
        /// <summary>
        /// Exchanges the two Order values rather than moving objects in the list. Example: drag
        /// Order 4 onto Order 1 gives the dragged row 1 and the target 4. Returns true only when
        /// the values differed, so dropping a row on itself does not re-sort.
        /// </summary>
        private bool SwapGridRows(SequenceDimmerAction tmpDrag, SequenceDimmerAction tmpDrop)
        {
            if (tmpDrag != null && tmpDrop != null)
            {
                SequenceDimmerAction dragModel = tmpDrag;
                SequenceDimmerAction dropModel = tmpDrop;

                int dragOrdinal = dragModel.Order;
                int dropOrdinal = dropModel.Order;

                if (dragOrdinal != dropOrdinal)
                {
                    dropModel.Order = dragOrdinal;
                    dragModel.Order = dropOrdinal;
                }

                return dragOrdinal != dropOrdinal;
            }
            return false;
        }

        /// <summary>
        /// A drag counts as a copy only while the Ctrl key is part of the key state.
        /// </summary>
        private bool IsCopyEffect(DragEventArgs e)
        {
            return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
        }

        private DataObject CreateDataObject(int rowHandle)
        {
            DataObject dataObject = new DataObject();
            // Stores the row handle under the int type, which is the format View_Drop checks for
            // and reads back.
            dataObject.SetData(typeof(int), rowHandle);
            return dataObject;
        }
        #endregion

        #endregion
        #endregion
    }
}
