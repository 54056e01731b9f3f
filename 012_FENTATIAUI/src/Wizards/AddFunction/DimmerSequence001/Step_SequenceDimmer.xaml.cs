/*
 * Provides a wizard step page where the user builds an ordered list of dimmer sequence actions in
 * a DevExpress grid, plus a value converter that turns bound values into integers. On show, the
 * function item's actions are copied into ObservableActions, and the grid edits that copy. On
 * hide, the copy is written back to the item and then emptied. Row order lives only in each
 * action's Order number: the up, down, delete and add buttons and drag-and-drop change those
 * numbers, and SetSortingAscending re-sorts the grid by the Order column to show the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using FENTATIA.Model.Core.Functions;
using System.Collections.ObjectModel;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Wizards.AddFunction.Light004;
using System.Windows.Threading;
using System.Windows.Data;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.DimmerSequence001
{
    /// <summary>
    /// page for dimmer sequenzes
    /// </summary>
    /// <seealso cref="WizardStepPage" />
    public partial class  Step_SequenceDimmer : FENTATIA.UI.Core.Wizards.WizardStepPage
    {
        /// <summary>
        /// Supplies the label for the 0 percent level that btnAdd_Click gives each new action.
        /// </summary>
        private readonly FnLight004SignalStateLabelGenerator _dimmerLabelGenerator = new FnLight004SignalStateLabelGenerator();
        ////Fields
        /// <summary>
        /// The drag started
        /// </summary>
        private bool dragStarted = false;

        /// <summary>
        /// The old row handle
        /// </summary>
        private int oldRowHandle = 0;

        /// <summary>
        /// The temporary row handle
        /// </summary>
        private int tmpRowHandle = 0;

        /// <summary>
        /// The row handle pressed when dragging was armed
        /// </summary>
        private int pressedRowHandle = 0;

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Step_SequenceDimmer"/> class.
        /// </summary>
        /// <param name="funItem">The fun item.</param>
        /// <param name="header">The header.</param>
        /// <param name="collapsable">if set to <c>true</c> [collapsable].</param>
        public Step_SequenceDimmer(FunctionItemSignalSequenceDimmer funItem, BaseKey header, bool collapsable = true)
        {
            // The step name comes from the caller. The IsCollapsable line below sets true whatever
            // the collapsable argument is.
            InitializeComponent();
            UIStepName = header;
            FiActions = funItem;

            this.IsCollapsable = true;

            // Hands the actions item to the base page. The grid itself is bound later, in
            // OnBeforeShow.
            this.AddFunctionItem(FiActions);

            // Starts empty. It is filled from FiActions on each show and emptied again on each
            // hide.
            this.ObservableActions = new ObservableCollection<FunctionItemSignalSequenceDimmer.SequenceDimmerAction>();

            // Runs once here, so grid headers and button tooltips keep the language active when
            // the page is built.
            LocalizeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// The function item that holds the sequence. Its Actions list is only brought in line with
        /// the grid when the page hides.
        /// </summary>
        public FunctionItemSignalSequenceDimmer FiActions { get; set; }

        /// <summary>
        /// Gets the page view model.
        /// </summary>
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// Gets the specifc function view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }

        /// <summary>
        /// The working list the grid shows and edits. Order values in it are kept as 1..Count by
        /// btnAdd_Click and btnDelete_Click.
        /// </summary>
        public ObservableCollection<FunctionItemSignalSequenceDimmer.SequenceDimmerAction> ObservableActions { get; set; }

        /// <summary>
        /// Set from the focused grid row whenever focus moves. btnDelete_Click removes this row.
        /// </summary>
        private FunctionItemSignalSequenceDimmer.SequenceDimmerAction SelectedSignalViewModel { get; set; }
        #endregion

        #region on Wizard events
        protected override void OnBeforeShow()
        {
            // A random number below 1,000,000,000 makes the yes/no group names distinct for this
            // show. The suffixes "1" and "2" keep the two controls in separate groups.
            var groupName = new Random().Next(1000000000).ToString();
            ynRecycle.YesNoGroupName = groupName + "1";
            rbEnableIntelligentSequence.YesNoGroupName = groupName + "2";

            uwpHeader.DataContext = WizardViewModel;

            // OnBeforeShow adds to the list without clearing it first. OnBeforeHide clearing
            // ObservableActions is what stops rows from doubling on the next show.
            foreach (var act in FiActions.Actions)
            {
                ObservableActions.Add(act);
            }

            stkRecycleTimer.DataContext = FiActions;
            rbEnableIntelligentSequence.DataContext = FiActions;

            // The drop handler reads the grid's DataContext back as the sequence item before it
            // swaps rows.
            dtgSignalsView.DataContext = FiActions;

            ynRecycle.DataContext = FiActions;

            dtgSignalsView.ItemsSource = ObservableActions;

            // Pairs with UnSetOptionsForDragAndDrop in OnBeforeHide, so the handlers are attached
            // only once per show.
            SetOptionsForDragAndDrop();
        }

        protected override void OnBeforeHide()
        {
            // Unbinds the controls first, so clearing the lists below doesn't reach them through
            // bindings.
            ynRecycle.DataContext = stkRecycleTimer.DataContext = rbEnableIntelligentSequence.DataContext = uwpHeader.DataContext = null;

            ////Save the Actions again in the main class
            FiActions.Actions.Clear();
            // Rebuilds the item's Actions in the grid list's current order. The Contains check
            // skips an action that is already present, so the same instance is added once.
            foreach (var action in ObservableActions)
            {
                if (!FiActions.Actions.Contains(action))
                    FiActions.AddSequenceAction(action);
            }

            dtgSignalsView.ItemsSource = null;

            // Emptied so the next OnBeforeShow starts from the item's Actions and no rows are left
            // over.
            ObservableActions.Clear();

            UnSetOptionsForDragAndDrop();
        }

        public override void OnBeforeAdvancedHide()
        {
            // Removes from the last index down to 1. This way each removal leaves the remaining
            // lower indexes valid.
            FiActions.Reset();
            for (int x = ObservableActions.Count; x > 0; x--)
            {
                ObservableActions.Remove(ObservableActions[x - 1]);
            }
            FiActions.Actions.Clear();
        }

        /// <summary>
        /// Localize the UI
        /// </summary>
        private void LocalizeComponent()
        {
            // Sets the grid column headers and button tooltips from localized UI labels.
            coIPercentage.Header        = UILabels.Action.Localize();
            coItemDelay.Header          = UILabels.PauseToNextSec.Localize();
            coItemDelayMin.Header       = UILabels.PauseToNextMin.Localize();
            coItemRequestedStatus.Header= UILabels.OptionalAction.Localize();
            btnUp.ToolTip               = UILabels.MoveUp.Localize();
            btnDown.ToolTip             = UILabels.MoveDown.Localize();
            btnDelete.ToolTip           = UILabels.Delete.Localize();
            btnAdd.ToolTip              = UILabels.Add.Localize();
        }
        #endregion

        #region drag and drop
        #region Drag and Drop
        /// <summary>
        /// Sets the options for drag and drop.
        /// </summary>
        public void SetOptionsForDragAndDrop()
        {
            // Subscribes to the grid's preview mouse, drag-over and drop events. Preview events
            // reach the page before the grid's own handling does.
            this.dtgSignalsView.AllowDrop = true;
            this.dtgSignalsView.PreviewMouseDown += View_PreviewMouseDown;
            this.dtgSignalsView.PreviewMouseMove += View_PreviewMouseMove;
            this.dtgSignalsView.DragOver += View_DragOver;
            this.dtgSignalsView.Drop += View_Drop;
        }

        /// <summary>
        /// Uns the set options for drag and drop.
        /// </summary>
        public void UnSetOptionsForDragAndDrop()
        {
            this.dtgSignalsView.AllowDrop = false;
            this.dtgSignalsView.PreviewMouseDown -= View_PreviewMouseDown;
            this.dtgSignalsView.PreviewMouseMove -= View_PreviewMouseMove;
            this.dtgSignalsView.DragOver -= View_DragOver;
            this.dtgSignalsView.Drop -= View_Drop;
        }
        #endregion
        #endregion

        #region Events

        #region button events
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens when no row has focus. The up move then re-sorts so the changed
            // Order values show.
            var rowHandleObj = this.dtgSignalsView.GetFocusedRow();
            if (rowHandleObj != null)
            {
                var currenSignal = rowHandleObj as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
                MoveUp(currenSignal);
                SetSortingAscending();
            }
        }


        /// <summary>
        /// Sets the sorting to ascending.
        /// </summary>
        public void SetSortingAscending()
        {
            // Relies on a grid column named "Order". The displayed row order comes from this sort,
            // not from the collection's order.
            this.dtgSignalsView.Columns["Order"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            dtgSignalsView.SortBy(this.dtgSignalsView.Columns["Order"]);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors btnUp_Click, but moves the focused action one place down.
            var rowHandleObj = this.dtgSignalsView.GetFocusedRow();
            if (rowHandleObj != null)
            {
                var currenSignal = rowHandleObj as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
                MoveDown(currenSignal);
                SetSortingAscending();
            }
        }

        private void MoveUp(FunctionItemSignalSequenceDimmer.SequenceDimmerAction currenSignal)
        {
            // Example: orders 1,2,3 with the focused action at 3. The row holding 2 gets 3 and the
            // focused action gets 2. x moves to 4, so the search value after that is 3. An action
            // already at 1 is left as it is.
            int x = currenSignal.Order;
            if (currenSignal.Order > 1)
            {
                foreach (FunctionItemSignalSequenceDimmer.SequenceDimmerAction action in ObservableActions)
                {
                    if (action.Order == x - 1)
                    {
                        action.Order = x++;
                        currenSignal.Order = currenSignal.Order - 1;
                    }
                }
            }
        }

        public void MoveDown(FunctionItemSignalSequenceDimmer.SequenceDimmerAction currenSignal)
        {
            // Example: orders 1,2,3 with the focused action at 2. The row holding 3 gets 2 and the
            // focused action gets 3. For the last action, no row has Order+1, so nothing changes.
            int x = currenSignal.Order;

            foreach (FunctionItemSignalSequenceDimmer.SequenceDimmerAction action in ObservableActions)
            {
                if (action.Order == x + 1)
                {
                    action.Order = x--;
                    currenSignal.Order = currenSignal.Order + 1;
                }
            }
        }


        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedSignalViewModel != null)
            {
                // Example: orders 1,2,3,4 with 2 deleted. The rows at 3 and 4 become 2 and 3, so
                // numbering stays 1..Count with no gaps. ToList takes a snapshot before the Order
                // values change.
                var removedOrdinal = SelectedSignalViewModel.Order;
                ObservableActions.Remove(SelectedSignalViewModel);

                //Decreas ordinal from all other items which are standing behind the item
                foreach (FunctionItemSignalSequenceDimmer.SequenceDimmerAction act in ObservableActions.Where(act => act.Order >= removedOrdinal).ToList())
                {
                    act.Order--;
                }
            }
        }

        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            // Becomes null when the focused row is not a sequence action. The delete button then
            // does nothing.
            SelectedSignalViewModel = this.dtgSignalsView.GetFocusedRow() as FunctionItemSignalSequenceDimmer.SequenceDimmerAction;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            //create new
            FunctionItemSignalSequenceDimmer.SequenceDimmerAction newAction = new FunctionItemSignalSequenceDimmer.SequenceDimmerAction();
            // Sets the new action's label part number to the wizard function's part number.
            newAction.LabelGeneratorPartNumber = WizardViewModel.CurrentFunction.RawFunction.PartNumber;

            //init new
            newAction.Delay = 2;
            newAction.MinSetPercentage = FiActions.MinSetPercentage;
            newAction.MaxSetPercentage = FiActions.MaxSetPercentage;
            // Appends at the end. Example: with 3 rows the new action gets Order 4, which keeps
            // numbering at 1..Count.
            newAction.Order = ObservableActions.Count + 1;
            // The new action starts with SelectedOption -1, a 2-unit delay, a 0 set percentage and
            // the same min/max limits as the function item.
            newAction.SelectedOption = -1;
            newAction.SetPercentage = 0;
            newAction.SequenceSelectedActionLabel = _dimmerLabelGenerator.GetLiveLabel(0);
            newAction.AddAvailablesOptions();

            //finally, add
            ObservableActions.Add(newAction);
        }
        #endregion

        #region drag
        private void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Copy row by TouchDown.
            int rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);

            // Records the row currently under the pointer. A drag starts only once this differs
            // from the row where the last drag ended.
            tmpRowHandle = rowHandle;

            if (dragStarted && tmpRowHandle != oldRowHandle)
            {
                // The DataObject carries the pressed row's handle, not the row under the pointer.
                // View_Drop reads it back to find the dragged action.
                DataObject dataObject = CreateDataObject(pressedRowHandle);
                FrameworkElement targetItem = dtgSignalsView.View.GetRowElementByMouseEventArgs(e);
                // Reads the dispatcher's private _disableProcessingCount through reflection. The
                // drag starts only when that count is not above zero and the pointer is over a row
                // element.
                bool processingCountLessThanZero =
                             (int)typeof(System.Windows.Threading.Dispatcher).GetField("_disableProcessingCount",
                             BindingFlags.Instance | BindingFlags.NonPublic).GetValue(System.Windows.Threading.Dispatcher.CurrentDispatcher) > 0;

                if (targetItem != null && !processingCountLessThanZero)
                {
                    try
                    {
                        // DoDragDrop blocks until the drop finishes. The state below is then
                        // updated for the next gesture.
                        DragDrop.DoDragDrop(targetItem, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                    catch
                    {
                        // If the drag throws, dragging is disarmed, and the handle update below
                        // still runs.
                        this.dragStarted = false;
                    }
                    oldRowHandle = tmpRowHandle = rowHandle;
                    dragStarted = false;
                }
            }
        }

        private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The pressed row is the one dragged; a press anywhere on the grid arms dragging.
            int rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);

            // Any press on the grid arms dragging and remembers which row was pressed. The next
            // move over a different row starts the drag.
            pressedRowHandle = rowHandle;
            dragStarted = true;
        }
        #endregion

        #region Drop
        private void View_DragOver(object sender, DragEventArgs e)
        {

            // Only a row under the pointer accepts a drop. Holding Ctrl shows a copy effect;
            // otherwise the effect is move.
            if (dtgSignalsView.View.GetRowElementByTreeElement(e.OriginalSource as DependencyObject) != null)
                e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;

            // Marked handled so the grid's own drag-over handling doesn't change the effect.
            e.Handled = true;
        }

        private void View_Drop(object sender, DragEventArgs e)
        {
            // Only a drag started by this page carries an int row handle. Anything else is
            // ignored.
            if (!e.Data.GetDataPresent(typeof(int)))
                return;
            var tmpDragIndex = (int)e.Data.GetData(typeof(int));
            // The cast throws if the handle refers to a row that is not a sequence action.
            var tmpDrag = (FunctionItemSignalSequenceDimmer.SequenceDimmerAction)this.dtgSignalsView.GetRow(tmpDragIndex);

            int tmpDropRowHandle = dtgSignalsView.View.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
            // Converts the drop row handle to an index into ObservableActions, the grid's items
            // source.
            int tmpDropIndex = dtgSignalsView.GetListIndexByRowHandle(tmpDropRowHandle);

            // A Ctrl drop does nothing. A move swaps the Order values of the dragged row and the
            // drop row.
            if (!IsCopyEffect(e))
            {
                if (tmpDrag != null && tmpDropRowHandle >= 0 && tmpDropIndex >= 0)
                {
                    var FiseqDimmer = this.dtgSignalsView.DataContext as FunctionItemSignalSequenceDimmer;
                    if (FiseqDimmer != null)
                    {
                        FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpDrop = this.ObservableActions[tmpDropIndex];
                        this.SwapGridRows(tmpDrag, tmpDrop);
                        SetSortingAscending();
                    }
                }
                // Re-sorts even when no swap took place.
                SetSortingAscending();
            }
        }

        /// <summary>
        /// Swaps the grid rows.
        /// </summary>
        /// <param name="tmpDrag">The temporary drag.</param>
        /// <param name="tmpDrop">The temporary drop.</param>
        private void SwapGridRows(FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpDrag, FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpDrop)
        {
            // Swaps only the two Order numbers. The collection positions stay the same, and the
            // grid shows the change only after sorting by Order. Example: dragging Order 1 onto
            // Order 3 gives them 3 and 1.
            if (tmpDrag != null && tmpDrop != null)
            {
                FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpSwap1 = tmpDrag;
                FunctionItemSignalSequenceDimmer.SequenceDimmerAction tmpSwap2 = tmpDrop;
                int tmpHelp1 = tmpSwap1.Order;
                int tmpHelp2 = tmpSwap2.Order;
                tmpSwap2.Order = tmpHelp1;
                tmpSwap1.Order = tmpHelp2;
            }
        }

        /// <summary>
        /// Determines whether [is copy effect] [the specified e].
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        /// <returns>
        ///   <c>true</c> if [is copy effect] [the specified e]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsCopyEffect(DragEventArgs e)
        {
            // True only while Ctrl is held during the drag.
            return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
        }

        /// <summary>
        /// Creates the data object.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <returns>a <see cref="DataObject"/></returns>
        private DataObject CreateDataObject(int rowHandle)
        {
            DataObject dataObject = new DataObject();
            // Stores the handle under the int type key, which View_Drop checks with
            // GetDataPresent.
            dataObject.SetData(typeof(int), rowHandle);
            return dataObject;
        }
        #endregion
        #endregion
    }

    public class DisplayStringConverter : IValueConverter
    {
        public object Convert(object value,
             Type targetType, object parameter,
             System.Globalization.CultureInfo culture)
        {
            try
            {
                // Any value convertible to Int32 passes through. A value that can't be converted,
                // for example text, yields -1 instead of an exception.
                return System.Convert.ToInt32(value);
            }
            catch
            {
                return -1;
            }
        }
        public object ConvertBack(object value,
             Type targetType, object parameter,
             System.Globalization.CultureInfo culture)
        {
            // Edits are not converted back: this always returns an empty string.
            return string.Empty;
        }
    }
}
