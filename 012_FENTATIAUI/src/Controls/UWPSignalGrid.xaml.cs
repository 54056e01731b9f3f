/*
 * Shows a sorted, filterable list of signal rows in a DevExpress grid. The grid is always ordered
 * by the "Ordinal" field, and every operation that reorders or removes rows sorts it again. A
 * ColumnsOptions value decides which columns, headers and buttons are shown. The focused row is
 * published through the SelectedSignalViewModel dependency property. Drag-and-drop reordering is
 * off until SetOptionsForDragAndDrop is called. When a row is dropped, the mouse handlers pass its
 * row handle through a DataObject to View_Drop, which asks the grid's view model to move the row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Logica di interazione per UWPSignalGrid.xaml
    /// </summary>
    public partial class UWPSignalGrid : UserControl
    {
        #region Properties (Public)

        public static readonly DependencyProperty SelectedSignalViewModelProperty =
            DependencyProperty.Register("SelectedSignalViewModel", typeof(UWPSignalGridRowBaseViewModel),
                typeof(UWPSignalGrid), new UIPropertyMetadata(null, signalViewModelChangedCallback));

        /// <summary>
        /// The default is Standard. The change callback runs only when the value actually changes,
        /// so the constructor sets up the Standard layout by hand.
        /// </summary>
        public static readonly DependencyProperty ColumnsOptionProperty =
            DependencyProperty.Register(nameof(UWPSignalGrid.ColumnsOption), typeof(ColumnsOptions),
                typeof(UWPSignalGrid), new UIPropertyMetadata(ColumnsOptions.Standard, new
                    PropertyChangedCallback(OnColumnsOptionChanged)));

        internal Installation Installation => Installation.GetInstance();

        public UWPSignalGridRowBaseViewModel SelectedSignalViewModel
        {
            get => (UWPSignalGridRowBaseViewModel)GetValue(SelectedSignalViewModelProperty);
            set => SetValue(SelectedSignalViewModelProperty, value);
        }

        private static void signalViewModelChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is UWPSignalGridRowBaseViewModel)) ((d as UWPSignalGrid)).SelectedSignalViewModel = null;
        }

        public IWizardPageViewModel WizardPage
        {
            get => _wizPage;
            set => _wizPage = value;
        }

        public ColumnsOptions ColumnsOption
        {
            get => (ColumnsOptions)GetValue(ColumnsOptionProperty);
            set => SetValue(ColumnsOptionProperty, value);
        }

        #endregion

        #region Fields (Private)

        /// <summary>
        /// Set by a mouse press on the grid. It is cleared after a drag ends or fails, and when the
        /// pointer enters the status spin editor. While it is set, moving the pointer onto a
        /// different row starts a drag.
        /// </summary>
        private bool dragStarted;
        public bool isDragBetweenTheTwoWindow;
        /// <summary>
        /// Row handle under the pointer during the latest mouse move.
        /// </summary>
        private int tmpRowHandle;
        /// <summary>
        /// Row handle where the previous drag began. A drag starts only when the pointer is over a
        /// different handle. For example, both this field and the first row's handle start at 0, so
        /// a press on that row starts a drag only after the pointer reaches another row.
        /// </summary>
        private int oldRowHandle;
        // Row handle under the pointer when the mouse was pressed
        private int pressedRowHandle;
        private IWizardPageViewModel _wizPage;

        #endregion

        #region Methods (Public)


        /// <summary>
        /// Hides the optional columns, the headers and the button bar, which matches the Standard
        /// option. Then it applies the ordinal sort and sets the localized headers and tooltips.
        /// </summary>
        public UWPSignalGrid()
        {
            InitializeComponent();
            coItemOrdinal.Visible = false;
            colLocationName.Visible = false;
            coItemRequestedStatus.Visible = false;
            coItemDelayNextSeconds.Visible = false;
            coItemDelayNextMinutes.Visible = false;
            coItemDelayNextHours.Visible = false;
            dtgSignalsViewView.ShowColumnHeaders = false;
            grdButtonOptions.Visibility = System.Windows.Visibility.Collapsed;
            dtgSignalsView.ItemsSourceChanged += dtgSignalsView_ItemsSourceChanged;

            SetSortingAscending();
            this.LocalizeComponent();
        }

        /// <summary>
        /// Clears the filter before assigning it, then refreshes so rows are evaluated again
        /// against their current IsVisible values.
        /// </summary>
        private static void UpdateFilterCriteria(GridControl grid)
        {
            grid.FilterCriteria = null;
            grid.FilterCriteria = GetFilter();
            grid.RefreshData();
        }

        /// <summary>
        /// Keeps only rows whose "IsVisible" field is not false.
        /// </summary>
        private static CriteriaOperator GetFilter()
        {
            return new BinaryOperator("IsVisible", false, BinaryOperatorType.NotEqual);
        }

        private void LocalizeComponent()
        {
            coItemOrdinal.Header = Keys.Function.Sequence.Simple.FunctionType;
            coItemName.Header = Keys.Application.CommonEntries.Name;
            coItemRequestedStatus.Header = UILabels.Action.Localize();
            coItemDelayNextHours.Header = UILabels.Hours.Localize();
            coItemDelayNextMinutes.Header = UILabels.Minutes.Localize();
            coItemDelayNextSeconds.Header = UILabels.Seconds.Localize();
            colLocationName.Header = Keys.Application.CommonEntries.Location;

            btnUp.ToolTip = UILabels.MoveUp.Localize();
            btnDown.ToolTip = UILabels.MoveDown.Localize();
            btnDelete.ToolTip = UILabels.Delete.Localize();
            btnApplyToAll.ToolTip = UILabels.ApplyToColumn.Localize();
        }

        /// <summary>
        /// The owner must call this to enable reordering. Each call adds the four handlers again,
        /// so calling it twice makes every event run twice.
        /// </summary>
        public void SetOptionsForDragAndDrop()
        {
            dtgSignalsView.AllowDrop = true;
            dtgSignalsView.PreviewMouseDown += View_PreviewMouseDown;
            dtgSignalsView.PreviewMouseMove += View_PreviewMouseMove;
            dtgSignalsView.DragOver += View_DragOver;
            dtgSignalsView.Drop += View_Drop;
        }

        /// <summary>
        /// Starts a drag that carries the row handle saved on mouse press, not the row under the
        /// pointer. The dispatcher's non-public "_disableProcessingCount" field is read by
        /// reflection. A count above zero means dispatcher processing is suspended, and DoDragDrop
        /// runs a modal loop that pumps messages, so no drag is started in that state.
        /// </summary>
        private void View_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
            tmpRowHandle = rowHandle;

            if (dragStarted && tmpRowHandle != oldRowHandle)
            {
                var data = CreateDataObject(pressedRowHandle);
                var dragSource = dtgSignalsView.View.GetRowElementByMouseEventArgs(e);
                var isDispatcherProcessingDisabled = (int)typeof(System.Windows.Threading.Dispatcher)
                        .GetField("_disableProcessingCount", BindingFlags.NonPublic | BindingFlags.Instance)
                        .GetValue(System.Windows.Threading.Dispatcher.CurrentDispatcher) > 0;

                if (dragSource != null && !isDispatcherProcessingDisabled)
                {
                    try
                    {
                        // Blocks until the drop or cancel. The statements after it run only once
                        // the drag is over.
                        DragDrop.DoDragDrop(dragSource, data,
                            DragDropEffects.Copy | DragDropEffects.Move);

                        oldRowHandle = tmpRowHandle = rowHandle; // to allow mouse down drop method, when mouse is up
                        dragStarted = false;
                    }
                    catch
                    {
                        // Any exception ends the pending drag, so the next move does not try again
                        // until a new press.
                        dragStarted = false;
                    }
                }
            }
        }

        /// <summary>
        /// Only records the pressed row and arms the drag. The drag itself starts in the move
        /// handler.
        /// </summary>
        private void View_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var rowHandle = dtgSignalsView.View.GetRowHandleByMouseEventArgs(e);
            pressedRowHandle = rowHandle;
            dragStarted = true;
        }

        /// <summary>
        /// Shows Copy while Ctrl is held and Move otherwise, but only over a row element; anywhere
        /// else the drop is refused. Handled stops the grid's own drag-over handling.
        /// </summary>
        private void View_DragOver(object sender, DragEventArgs e)
        {
            if (dtgSignalsView.View.GetRowElementByTreeElement(e.OriginalSource as DependencyObject) != null)
                e.Effects = IsCopyEffect(e) ? DragDropEffects.Copy : DragDropEffects.Move;
            else
                e.Effects = DragDropEffects.None;

            e.Handled = true;
        }
       
        /// <summary>
        /// Reads the source row handle in the int format written by CreateDataObject. Only a Move
        /// drop changes anything; a Copy drop (Ctrl held) leaves the rows as they are.
        /// </summary>
        private void View_Drop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(int)))
                return;
            var rowHandle = (int)e.Data.GetData(typeof(int));
            UWPSignalGridRowBaseViewModel row = (UWPSignalGridRowBaseViewModel)dtgSignalsView.GetRow(rowHandle);

            // The target row is found from the element under the drop. Its list index selects the
            // row in GridRowsCollection before which the dragged row is moved.
            var destHandle = dtgSignalsView.View.GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
            var destRowIndex = dtgSignalsView.GetListIndexByRowHandle(destHandle);

            if (!IsCopyEffect(e))
            {
                // A drop on a non-row area gives a negative handle or index and skips the move.
                if (row != null && destHandle >= 0 && destRowIndex >= 0)
                {
                    var signalGridViewModel = GridSignals.DataContext as UWPSignalGridViewModel;
                    if (signalGridViewModel != null)
                    {
                        var destRowOrdinal = signalGridViewModel.GridRowsCollection[destRowIndex];
                        signalGridViewModel.MoveGridRows(row, destRowOrdinal, signalGridViewModel.GridRowsCollection);
                        SetSortingAscending();
                    }
                }
                SetSortingAscending();
            }
        }

        /// <summary>
        /// Sorts on the column named "Ordinal", so displayed order follows the ordinal values after
        /// any move, removal or edit.
        /// </summary>
        public void SetSortingAscending()
        {
            dtgSignalsView.Columns["Ordinal"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            dtgSignalsView.SortBy(dtgSignalsView.Columns["Ordinal"]);
        }

        private bool IsCopyEffect(DragEventArgs e)
        {
            //resituisce true se il tasto è sotto il controllo, false altrimenti
            return (e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey;
        }

        /// <summary>
        /// The row handle is stored under the int type as its format; View_Drop reads the same
        /// format.
        /// </summary>
        private DataObject CreateDataObject(int rowHandle)
        {
            DataObject result = new DataObject();
            result.SetData(typeof(int), rowHandle);
            return result;
        }

        /// <summary>
        /// Removes every selected consumed-signal row from the grid's source; other row types stay.
        /// The selection is copied into a list first, because removing rows from the source can
        /// change the selection being enumerated. The Remove call is bound at run time to whatever
        /// type ItemsSource actually has.
        /// </summary>
        public void DeleteSequenceInSelectedRow()
        {
            var selected = dtgSignalsView.SelectedItems;
            var selectedList = new List<UWPSignalGridRowSignalConsumedViewModel>();

            foreach (var item in selected)
            {
                var sel = item as UWPSignalGridRowSignalConsumedViewModel;
                if (sel != null)
                {
                    selectedList.Add(sel);
                }
            }

            foreach (var signalsConsumedViewModel in selectedList)
            {
                if (signalsConsumedViewModel is UWPSignalGridRowSignalConsumedViewModel)
                {
                    ((dynamic)dtgSignalsView.ItemsSource).Remove(signalsConsumedViewModel);
                }
            }
            SetSortingAscending();
        }

        private void dtgSignalsView_ItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
        {
        }

        #endregion

        #region Changed Events

        /// <summary>
        /// Every option first makes the delay, ordinal and status columns read-only. Standard
        /// changes only the headers and the button bar, so columns that an earlier option made
        /// visible stay visible. OptionsType1 has no case and gets only the read-only settings.
        /// </summary>
        private static void OnColumnsOptionChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newColumnsOption = (ColumnsOptions)e.NewValue;
            var control = (d as UWPSignalGrid);

            control.coItemDelayNextHours.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            control.coItemDelayNextMinutes.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            control.coItemDelayNextSeconds.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            control.coItemOrdinal.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
            control.coItemRequestedStatus.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

            switch (newColumnsOption)
            {
                case ColumnsOptions.Standard:
                    control.dtgSignalsViewView.ShowColumnHeaders = false;
                    control.grdButtonOptions.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case ColumnsOptions.Ordinal:
                    control.grdButtonOptions.Visibility = System.Windows.Visibility.Visible;
                    control.btnApplyToAll.Visibility = System.Windows.Visibility.Hidden;
                    control.btnDelete.Visibility = System.Windows.Visibility.Hidden;
                    control.coItemOrdinal.Visible = true;
                    control.coItemDelayNextSeconds.Visible = false;
                    control.coItemDelayNextMinutes.Visible = false;
                    control.coItemDelayNextHours.Visible = false;
                    control.coItemRequestedStatus.Visible = false;
                    control.colLocationName.Visible = false;
                    control.dtgSignalsViewView.ShowColumnHeaders = true;
                    break;

                // Sequence is the only option that shows the delete button, the status, delay and
                // location columns, and that widens the name column to 200.
                case ColumnsOptions.Sequence:
                    control.grdButtonOptions.Visibility = System.Windows.Visibility.Visible;
                    control.btnApplyToAll.Visibility = System.Windows.Visibility.Hidden;
                    control.btnDelete.Visibility = System.Windows.Visibility.Visible;
                    control.coItemOrdinal.Visible = true;
                    control.coItemRequestedStatus.Visible = true;
                    control.coItemDelayNextHours.Visible = true;
                    control.coItemDelayNextMinutes.Visible = true;
                    control.coItemDelayNextSeconds.Visible = true;
                    control.dtgSignalsViewView.ShowColumnHeaders = true;
                    control.colLocationName.Visible = true;
                    control.coItemName.Width = 200;
                    break;
            }
        }

        #endregion

        #region Events

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteSequenceInSelectedRow();
        }

        /// <summary>
        /// Only consumed-signal rows move. The model shifts the row by its Ordinal, and the sort
        /// makes the grid show the new position.
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            var selectedSignal = dtgSignalsView.GetFocusedRow();

            if (selectedSignal != null)
            {
                var selected = selectedSignal as UWPSignalGridRowSignalConsumedViewModel;
                selected?.IModel.MoveDownEditSequenceSignal(selected.Ordinal);

                SetSortingAscending();
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            var selectedSignal = dtgSignalsView.GetFocusedRow();
            if (selectedSignal != null)
            {
                var selected = selectedSignal as UWPSignalGridRowSignalConsumedViewModel;
                selected?.IModel.MoveUpEditSequenceSignal(selected.Ordinal);

                SetSortingAscending();
            }
        }

        /// <summary>
        /// Rows that are not UWPSignalGridRowBaseViewModel instances set the selection to null.
        /// </summary>
        private void dtgSignalsViewView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            SelectedSignalViewModel = dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
        }

        /// <summary>
        /// Copies the delay, range and action settings of the selected row to every consumed-signal
        /// row whose consumed-signals module has the same Family, including the selected row
        /// itself. ItemsSource must be an
        /// ObservableCollection&lt;UWPSignalGridRowBaseViewModel&gt;, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void btnApplyToAll_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedSignalViewModel != null)
            {
                var selectedRow = SelectedSignalViewModel as UWPSignalGridRowSignalConsumedViewModel;
                if (selectedRow != null)
                {
                    var selected = selectedRow.IModel;

                    if (selected != null)
                    {
                        foreach (UWPSignalGridRowBaseViewModel item in (ObservableCollection<UWPSignalGridRowBaseViewModel>)dtgSignalsView.ItemsSource)
                        {
                            var row = item as UWPSignalGridRowSignalConsumedViewModel;
                            if (row != null)
                            {
                                var rowFamilyName = row.IModel.GetConsumedSignalsModule().Family;

                                if (row.IModel.GetConsumedSignalsModule().Family ==
                                    selected.GetConsumedSignalsModule().Family)
                                {
                                    row.SequenceDelayHours = selectedRow.SequenceDelayHours;
                                    row.SequenceDelayMinutes = selectedRow.SequenceDelayMinutes;
                                    row.SequenceDelaySeconds = selectedRow.SequenceDelaySeconds;
                                    row.SequenceMaxValue = selectedRow.SequenceMaxValue;
                                    row.SequenceMinValue = selectedRow.SequenceMinValue;
                                    row.SequenceMinValueForRoller = selectedRow.SequenceMinValueForRoller;
                                    row.SequenceMaxValueForRoller = selectedRow.SequenceMaxValueForRoller;
                                    row.SequenceSelectedAction = selectedRow.SequenceSelectedAction;
                                    row.SequenceSelectedActionMovement = selectedRow.SequenceSelectedActionMovement;
                                    row.SequenceSelectedActionTilting = selectedRow.SequenceSelectedActionTilting;
                                    row.SequenceSelectedActionLabel = selectedRow.SequenceSelectedActionLabel;

                                    // The values are assigned directly, so the roller graphics are
                                    // refreshed for each updated row.
                                    row.UpdateGraphicsForRoller();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels a press that is still pending when the pointer reaches the spin editor, so a
        /// press begun elsewhere does not start a row drag over it. A press made on the editor
        /// itself sets the flag again through the preview handler.
        /// </summary>
        private void spinStatus_MouseEnter(object sender, MouseEventArgs e)
        {
            dragStarted = false;
        }

        private void spinStatus_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Enums

        /// <summary>
        /// The values are set through the ColumnsOption dependency property; only the first three
        /// have layout cases in OnColumnsOptionChanged.
        /// </summary>
        public enum ColumnsOptions
        {
            Standard = 0,
            Ordinal = 1,
            Sequence = 2,
            // The group light command's signal list (its own grid, UWPFunctionSignalsGroupLightAction).
            OptionsType1 = 3,
        }

        #endregion

        #region Methods (Internal)

        /// <summary>
        /// With the default false nothing happens. Pass true to apply the IsVisible filter again
        /// after row visibility has changed.
        /// </summary>
        internal void UpdateSignalsVisibility(bool update = false)
        {
            if (update)
            {
                UpdateFilterCriteria(dtgSignalsView);
            }
        }

        #endregion
    }

    /// <summary>
    /// Returns the value unchanged in both directions, so a binding that uses it behaves the same
    /// as one with no converter.
    /// </summary>
    public class ActionLabelConverter : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
           return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion Public Methods
    }
}
