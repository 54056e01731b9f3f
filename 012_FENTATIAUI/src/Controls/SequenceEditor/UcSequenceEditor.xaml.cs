/*
 * Code-behind for the sequence editor view. It localizes labels and column headers, keeps the
 * available-signals grid filtered by the view model's location and filter text, and handles drag
 * and drop between the two grids. The view model is read from DataContext, and its PropertyChanged
 * event drives UpdateFilter, which rebuilds DevExpress criteria in GetFilter. Dragging from the
 * available grid replaces the dragged rows with a copy of the first one, and a drop on the
 * sequence grid passes the target row, the dragged items and the drop type to the view model's
 * MoveRows. The converters turn rows, drop target types and a parameter keyword into display text.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using static FENTATIA.Localization.Keys.Application;
using static FENTATIA.Localization.Keys.Function.Sequence;
using Sequence = FENTATIA.Localization.Keys.Function.Sequence;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.SequenceEditor
{
    public partial class UcSequenceEditor : UserControl
    {
        #region Constructors

        public UcSequenceEditor()
        {
            InitializeComponent();

            LocalizeComponent();

            // ViewModel comes from DataContext, so DataContext must already be a
            // SequenceEditorViewModel here; otherwise this subscription throws.
            ViewModel.PropertyChanged += FilterViewModel_PropertyChanged;

            // Set after the subscription, so a selection change that reaches SelectedLocation
            // through binding will already update the filter.
            cmbLocation.SelectedIndex = 0;
        }

        #endregion Constructors

        #region Private Methods 

        /// <summary>
        /// Fills label text, button tooltips and grid column headers; some come straight from
        /// CommonEntries and Sequence keys, the rest through Localize.
        /// </summary>
        private void LocalizeComponent()
        {
            lblSearch.Content = CommonEntries.Find.Text;
            lblLocation.Content = CommonEntries.Location;

            btnAdd.Content = UILabels.AddSelected.Localize();

            btnUp.ToolTip = UILabels.MoveUp.Localize();
            btnDown.ToolTip = UILabels.MoveDown.Localize();
            btnDelete.ToolTip = UILabels.Delete.Localize();
            btnApplyToAll.ToolTip = UILabels.ApplyToColumn.Localize();

            colOrdinal.Header = Sequence.Simple.FunctionType;
            colNameSequence.Header = CommonEntries.Name;
            colLocationNameSequence.Header = CommonEntries.Location;
            colStatus.Header = UILabels.Action.Localize();
            colDelayHours.Header = UILabels.Hours.Localize();
            colDelayMinutes.Header = UILabels.Minutes.Localize();
            colDelaySeconds.Header = UILabels.Seconds.Localize();
        }

        private void FilterViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only location and filter text affect the grid criteria, so other property changes
            // are ignored.
            if (e.PropertyName == nameof(SequenceEditorViewModel.SelectedLocation) || e.PropertyName == nameof(SequenceEditorViewModel.Filter))
            {
                UpdateFilter();
            }
        }

        /// <summary>
        /// The new criteria replace any previous ones; a null result from GetFilter leaves the grid
        /// unfiltered.
        /// </summary>
        private void UpdateFilter()
        {
            grdAvailableSignals.FilterCriteria = GetFilter();

            grdAvailableSignals.View.UpdateLayout();

            grdAvailableSignals.RefreshData();
        }

        /// <summary>
        /// Builds the available-signals filter from SelectedLocation and Filter. A location Id
        /// other than -1 adds a LocationId equality, and a missing location counts as -1. Non-empty
        /// text matches Name, and also LocationName when the location Id is negative. The pieces
        /// are combined with AND.
        /// </summary>
        private CriteriaOperator GetFilter()
        {
            BinaryOperator nameSurnameFilter = null;

            BinaryOperator locationFilter = null;

            CriteriaOperator filter = null;

            var isAnyFilterExist = false;

            var isNameSurnameFilterEnabled = false;

            var isLocationFilterEnabled = false;

            var selectedLocationId = -1;

            if (ViewModel.SelectedLocation != null)
            {
                selectedLocationId = ViewModel.SelectedLocation.Id;
            }

            // For example, Id 3 with text "pump" gives Name contains pump AND LocationId = 3,
            // while Id -1 with the same text gives LocationName or Name contains pump and no
            // location term.
            if (selectedLocationId != -1)
            {
                locationFilter = new BinaryOperator(nameof(SequenceEditorItemViewModel.LocationId), selectedLocationId);

                isLocationFilterEnabled = true;
            }

            // The two text branches exclude each other: a negative location Id widens the search
            // to LocationName, while no location or a non-negative Id searches Name only.
            if (ViewModel.SelectedLocation != null && !string.IsNullOrEmpty(ViewModel.Filter) && ViewModel.SelectedLocation.Id < 0)
            {
                filter = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(SequenceEditorItemViewModel.LocationName)), new OperandValue(ViewModel.Filter)) |
                                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(SequenceEditorItemViewModel.Name)), new OperandValue(ViewModel.Filter));

                isAnyFilterExist = true;
            }

            if (!string.IsNullOrEmpty(ViewModel.Filter) && (ViewModel.SelectedLocation == null || ViewModel.SelectedLocation.Id >= 0))
            {
                filter = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(nameof(SequenceEditorItemViewModel.Name)), new OperandValue(ViewModel.Filter));

                isAnyFilterExist = true;
            }

            // Resulting criteria: text and location give filter & locationFilter, location alone
            // gives locationFilter, text alone gives filter, and neither gives null.
            CriteriaOperator totalFiltert = null;

            if (isAnyFilterExist && !isNameSurnameFilterEnabled && !isLocationFilterEnabled)
            {
                totalFiltert = filter;
            }
            else if (isAnyFilterExist && isNameSurnameFilterEnabled && !isLocationFilterEnabled)
            {
                totalFiltert = filter & nameSurnameFilter;
            }
            else if (!isAnyFilterExist && isNameSurnameFilterEnabled && !isLocationFilterEnabled)
            {
                totalFiltert = nameSurnameFilter;
            }

            if (isAnyFilterExist && !isNameSurnameFilterEnabled && isLocationFilterEnabled)
            {
                totalFiltert = filter & locationFilter;
            }
            else if (isAnyFilterExist && isNameSurnameFilterEnabled && isLocationFilterEnabled)
            {
                totalFiltert = filter & nameSurnameFilter & locationFilter;
            }
            else if (!isAnyFilterExist && isNameSurnameFilterEnabled && isLocationFilterEnabled)
            {
                totalFiltert = nameSurnameFilter & locationFilter;
            }
            else if (isLocationFilterEnabled)
            {
                totalFiltert = locationFilter;
            }

            return totalFiltert;
        }

        /// <summary>
        /// Only the first dragged row is kept, and it is replaced by a copy, so dragging three rows
        /// hands the drop a single new copy of the first.
        /// </summary>
        private void gridDragDropManagerAvailableSignals_StartDrag(object sender, DevExpress.Xpf.Grid.DragDrop.GridStartDragEventArgs e)
        {
            if (e.Manager.DraggingRows == null)
            {
                return;
            }

            // The rows are copied into a new list before DraggingRows is cleared, because the copy
            // is taken from that list.
            List<object> selectedItems = new List<object>((List<object>)e.Manager.DraggingRows);
            e.Manager.DraggingRows.Clear();

            SequenceEditorItemViewModel item = selectedItems[0] as SequenceEditorItemViewModel;

            if (item != null)
            {
                e.Manager.DraggingRows.Add(item.GetCopy());
            }
        }

        /// <summary>
        /// Entries in DraggedRows that are not SequenceEditorItemViewModel are skipped; the target
        /// row, the remaining items and the drop type go to MoveRows.
        /// </summary>
        private void gridDragDropManagerSequenceList_Drop(object sender, DevExpress.Xpf.Grid.DragDrop.GridDropEventArgs e)
        {
            int targetRowHandle = e.TargetRowHandle;

            SequenceEditorItemViewModel destinationRow =
                (SequenceEditorItemViewModel)grdSequenceSignals.GetRow(targetRowHandle);

            List<SequenceEditorItemViewModel> draggedRowContainers = new List<SequenceEditorItemViewModel>();

            foreach (object draggedRow in e.DraggedRows)
            {
                if (draggedRow is SequenceEditorItemViewModel)
                {
                    SequenceEditorItemViewModel cnt = draggedRow as SequenceEditorItemViewModel;
                    draggedRowContainers.Add(cnt);
                }
            }

            ViewModel.MoveRows(destinationRow, draggedRowContainers, e.DropTargetType);
        }

        #endregion Private Methods


        #region Public Properties

        /// <summary>
        /// Yields null when DataContext is not a SequenceEditorViewModel; all view-model access in
        /// this control goes through this property.
        /// </summary>
        public SequenceEditorViewModel ViewModel => DataContext as SequenceEditorViewModel;

        #endregion Public Properties
    }

    #region Custom Controls


    /// <summary>
    /// Gives the name shown for dragged data: a single item's Name, or the Name of the only item in
    /// a one-element sequence; null or several items give an empty string. ConvertBack always
    /// returns an empty string.
    /// </summary>
    public class RowNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value is SequenceEditorItemViewModel)
            {
                return (value as SequenceEditorItemViewModel).Name;
            }

            if (value is System.Collections.IEnumerable)
            {
                List<object> itemsToDrag = new List<object>((IEnumerable<object>)value);

                if (itemsToDrag.Count == 1)
                {
                    SequenceEditorItemViewModel item = itemsToDrag.FirstOrDefault() as SequenceEditorItemViewModel;

                    if (item != null)
                    {
                        return item.Name;
                    }
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Ignores the value and picks text by the converter parameter: HEADER, SOURCE and TARGET map
    /// to localized labels, the last two with a trailing colon and space, and any other keyword
    /// gives an empty string. The parameter must be non-null because ToString is called on it.
    /// </summary>
    public class RowNameHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string type = parameter.ToString();

            if (type == "HEADER")
            {
                return UILabels.Dragging.Localize();
            }

            if (type == "SOURCE")
            {
                return UILabels.Source.Localize() + ": ";
            }

            if (type == "TARGET")
            {
                return UILabels.Target.Localize() + ": ";
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }


    /// <summary>
    /// Parses the value's string form as a DropTargetType and maps each member to a fixed label
    /// such as After or Before; text that does not parse, or an unlisted value, gives an empty
    /// string.
    /// </summary>
    public class TargetTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DropTargetType dropTargetType;

            if (!Enum.TryParse(value.ToString(), out dropTargetType))
            {
                return string.Empty;
            }

            switch (dropTargetType)
            {
                case DropTargetType.DataArea: { return "DATAAREA"; }
                case DropTargetType.InsertRowsAfter: { return "After"; }
                case DropTargetType.InsertRowsBefore: { return "Before"; }
                case DropTargetType.InsertRowsIntoGroup: { return "GROUP"; }
                case DropTargetType.InsertRowsIntoNode: { return "INTO NODE"; }
                case DropTargetType.None: { return "NONE"; }
                default: { return string.Empty; }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }

    #endregion Custom Controls
}
