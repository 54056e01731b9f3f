// Stand-in for DevExpress.Xpf.Grid (not served by any package registry): the grid and tree list
// controls, their views, columns, nodes and event data, with only the members the project uses.
// Rows are the items of ItemsSource in their order (a row handle is the item's index). A view draws
// its rows in a plain WPF DataGrid (Themes/Generic.xaml): a column per grid column (FieldName,
// Header, cell template), the focused, current and selected rows kept in step both ways, the search
// box filtering the rows; a tree list shows its nodes (by KeyFieldName/ParentFieldName or
// ChildNodesPath) as indented rows that expand and collapse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Serves the grid and tree list API from ItemsSource as it stands, read again on every call: a
    /// row handle, list index and visible index are all the item's position, with no sorting,
    /// grouping or filtering applied to the data. Tree nodes are rebuilt each time
    /// TreeListView.Nodes is read, and each row keeps its node object across rebuilds. Setting a
    /// view's DataControl redraws its columns and rows, and later changes to ItemsSource, the
    /// columns, the focused handle or the current item redraw them or move the current row.
    /// </summary>
    public enum MultiSelectMode { None, Row, Cell, MultipleRow }
    public enum AutoGenerateColumnsMode { None, AddNew, KeepOld, RemoveOld }
    public enum ClipboardCopyMode { Default, None, ExcludeHeader, IncludeHeader }
    public enum ShowSearchPanelMode { Default, Always, Never, HotKey }
    public enum GridViewNavigationStyle { None, Row, Cell }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum BestFitMode { Default, AllRows, VisibleRows, DistinctValues, Smart, None }
    public enum ColumnFilterPopupMode { Default, List, CheckedList, Custom, Excel, ExcelDataCheckedList }
    public enum TotalSummaryPosition { None, Top, Bottom }
    public enum VerticalScrollingMode { Standard, Smooth }
    public enum TreeDerivationMode { Selfreference, HierarchicalDataTemplate, ChildNodesSelector }
    public enum TreeListFilteringMode { Auto, Default, None, Nodes, ParentBranch, EntireBranch, Smart, Filtered, FilteredPopup, FilterNodesStrict, FilterNodesNoAutoExpand, FilterNodesPopup }
    public enum DropTargetType { None, DataArea, Before, After, BeforeTargetItem, AfterTargetItem, IntoNode, InsertRowsBefore, InsertRowsAfter, InsertRowsIntoNode, InsertRowsIntoGroup, Group, GroupRow }
    public enum TableDragIndicatorPosition { NoIndicator, DataArea }
    public enum EditorShowMode { Default, MouseDown, MouseUp, MouseUpFocused }

    public abstract class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<ColumnBase, string>(nameof(FieldName));
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<ColumnBase, object>(nameof(Header));
        public static readonly DependencyProperty VisibleProperty = Dp.Reg<ColumnBase, bool>(nameof(Visible), true);
        public static readonly DependencyProperty WidthProperty = Dp.Reg<ColumnBase, GridColumnWidth>(nameof(Width), GridColumnWidth.Auto);
        public static readonly DependencyProperty MinWidthProperty = Dp.Reg<ColumnBase, double>(nameof(MinWidth));
        public static readonly DependencyProperty MaxWidthProperty = Dp.Reg<ColumnBase, double>(nameof(MaxWidth), double.PositiveInfinity);
        public static readonly DependencyProperty FixedWidthProperty = Dp.Reg<ColumnBase, bool>(nameof(FixedWidth));
        public static readonly DependencyProperty ReadOnlyProperty = Dp.Reg<ColumnBase, bool>(nameof(ReadOnly));
        public static readonly DependencyProperty AllowEditingProperty = Dp.Reg<ColumnBase, DefaultBoolean>(nameof(AllowEditing), DefaultBoolean.Default);
        public static readonly DependencyProperty AllowSortingProperty = Dp.Reg<ColumnBase, DefaultBoolean>(nameof(AllowSorting), DefaultBoolean.Default);
        public static readonly DependencyProperty AllowResizingProperty = Dp.Reg<ColumnBase, DefaultBoolean>(nameof(AllowResizing), DefaultBoolean.Default);
        public static readonly DependencyProperty AllowAutoFilterProperty = Dp.Reg<ColumnBase, bool>(nameof(AllowAutoFilter), true);
        public static readonly DependencyProperty AllowColumnFilteringProperty = Dp.Reg<ColumnBase, DefaultBoolean>(nameof(AllowColumnFiltering), DefaultBoolean.Default);
        public static readonly DependencyProperty AllowCellMergeProperty = Dp.Reg<ColumnBase, bool?>(nameof(AllowCellMerge));
        public static readonly DependencyProperty IsSmartProperty = Dp.Reg<ColumnBase, bool>(nameof(IsSmart));
        public static readonly DependencyProperty CellTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>(nameof(CellTemplate));
        public static readonly DependencyProperty CellStyleProperty = Dp.Reg<ColumnBase, Style>(nameof(CellStyle));
        public static readonly DependencyProperty HeaderTemplateProperty = Dp.Reg<ColumnBase, DataTemplate>(nameof(HeaderTemplate));
        public static readonly DependencyProperty EditSettingsProperty = Dp.Reg<ColumnBase, BaseEditSettings>(nameof(EditSettings));
        public static readonly DependencyProperty HorizontalHeaderContentAlignmentProperty = Dp.Reg<ColumnBase, HorizontalAlignment>(nameof(HorizontalHeaderContentAlignment));
        public static readonly DependencyProperty SortModeProperty = Dp.Reg<ColumnBase, ColumnSortMode>(nameof(SortMode));
        public static readonly DependencyProperty SortOrderProperty = Dp.Reg<ColumnBase, ColumnSortOrder>(nameof(SortOrder));
        public static readonly DependencyProperty SortOrderIndexProperty = Dp.Reg<ColumnBase, int>(nameof(SortOrderIndex), -1);
        public static readonly DependencyProperty VisibleIndexProperty = Dp.Reg<ColumnBase, int>(nameof(VisibleIndex), -1);
        public static readonly DependencyProperty GroupIndexProperty = Dp.Reg<ColumnBase, int>(nameof(GroupIndex), -1);
        public static readonly DependencyProperty UnboundTypeProperty = Dp.Reg<ColumnBase, UnboundColumnType>(nameof(UnboundType));
        public static readonly DependencyProperty UnboundExpressionProperty = Dp.Reg<ColumnBase, string>(nameof(UnboundExpression));
        public static readonly DependencyProperty ColumnFilterPopupModeProperty = Dp.Reg<ColumnBase, ColumnFilterPopupMode>(nameof(ColumnFilterPopupMode));

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public bool Visible { get => (bool)GetValue(VisibleProperty); set => SetValue(VisibleProperty, value); }
        [TypeConverter(typeof(LengthConverter))]
        public GridColumnWidth Width { get => (GridColumnWidth)GetValue(WidthProperty); set => SetValue(WidthProperty, value); }
        public double MinWidth { get => (double)GetValue(MinWidthProperty); set => SetValue(MinWidthProperty, value); }
        public double MaxWidth { get => (double)GetValue(MaxWidthProperty); set => SetValue(MaxWidthProperty, value); }
        public bool FixedWidth { get => (bool)GetValue(FixedWidthProperty); set => SetValue(FixedWidthProperty, value); }
        public bool ReadOnly { get => (bool)GetValue(ReadOnlyProperty); set => SetValue(ReadOnlyProperty, value); }
        public DefaultBoolean AllowEditing { get => (DefaultBoolean)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public DefaultBoolean AllowSorting { get => (DefaultBoolean)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public DefaultBoolean AllowResizing { get => (DefaultBoolean)GetValue(AllowResizingProperty); set => SetValue(AllowResizingProperty, value); }
        public bool AllowAutoFilter { get => (bool)GetValue(AllowAutoFilterProperty); set => SetValue(AllowAutoFilterProperty, value); }
        public DefaultBoolean AllowColumnFiltering { get => (DefaultBoolean)GetValue(AllowColumnFilteringProperty); set => SetValue(AllowColumnFilteringProperty, value); }
        public bool? AllowCellMerge { get => (bool?)GetValue(AllowCellMergeProperty); set => SetValue(AllowCellMergeProperty, value); }
        public bool IsSmart { get => (bool)GetValue(IsSmartProperty); set => SetValue(IsSmartProperty, value); }
        public DataTemplate CellTemplate { get => (DataTemplate)GetValue(CellTemplateProperty); set => SetValue(CellTemplateProperty, value); }
        public Style CellStyle { get => (Style)GetValue(CellStyleProperty); set => SetValue(CellStyleProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }
        public HorizontalAlignment HorizontalHeaderContentAlignment { get => (HorizontalAlignment)GetValue(HorizontalHeaderContentAlignmentProperty); set => SetValue(HorizontalHeaderContentAlignmentProperty, value); }
        public ColumnSortMode SortMode { get => (ColumnSortMode)GetValue(SortModeProperty); set => SetValue(SortModeProperty, value); }
        public ColumnSortOrder SortOrder { get => (ColumnSortOrder)GetValue(SortOrderProperty); set => SetValue(SortOrderProperty, value); }
        public int SortOrderIndex { get => (int)GetValue(SortOrderIndexProperty); set => SetValue(SortOrderIndexProperty, value); }
        public int VisibleIndex { get => (int)GetValue(VisibleIndexProperty); set => SetValue(VisibleIndexProperty, value); }
        public int GroupIndex { get => (int)GetValue(GroupIndexProperty); set => SetValue(GroupIndexProperty, value); }
        public UnboundColumnType UnboundType { get => (UnboundColumnType)GetValue(UnboundTypeProperty); set => SetValue(UnboundTypeProperty, value); }
        public string UnboundExpression { get => (string)GetValue(UnboundExpressionProperty); set => SetValue(UnboundExpressionProperty, value); }
        public ColumnFilterPopupMode ColumnFilterPopupMode { get => (ColumnFilterPopupMode)GetValue(ColumnFilterPopupModeProperty); set => SetValue(ColumnFilterPopupModeProperty, value); }
    }

    public class GridColumn : ColumnBase
    {
        public static readonly DependencyProperty GroupValueTemplateProperty = Dp.Reg<GridColumn, DataTemplate>(nameof(GroupValueTemplate));
        public DataTemplate GroupValueTemplate { get => (DataTemplate)GetValue(GroupValueTemplateProperty); set => SetValue(GroupValueTemplateProperty, value); }
    }

    public class TreeListColumn : ColumnBase
    {
    }

    /// <summary>Columns found by field name.</summary>
    public class ColumnCollectionBase<T> : ObservableCollection<T> where T : ColumnBase
    {
        public T this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        /// <summary>Removes the columns one by one, so the owner hears of each.</summary>
        protected override void ClearItems() { while (Count > 0) RemoveAt(Count - 1); }
    }

    public class GridColumnCollection : ColumnCollectionBase<GridColumn> { }
    public class TreeListColumnCollection : ColumnCollectionBase<TreeListColumn> { }

    [System.Windows.Markup.ContentProperty(nameof(Columns))]
    public class GridControlBand : FrameworkContentElement
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public static readonly DependencyProperty HeaderProperty = Dp.Reg<GridControlBand, object>(nameof(Header));
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
    }

    [System.Windows.Markup.ContentProperty(nameof(DataControl))]
    public class DataControlDetailDescriptor : DependencyObject
    {
        public DataControlBase DataControl { get; set; }
        public static readonly DependencyProperty ItemsSourcePathProperty = Dp.Reg<DataControlDetailDescriptor, string>(nameof(ItemsSourcePath));
        public string ItemsSourcePath { get => (string)GetValue(ItemsSourcePathProperty); set => SetValue(ItemsSourcePathProperty, value); }
    }

    /// <summary>The rows matching <see cref="Expression"/> take <see cref="Format"/> (a style, kept only).</summary>
    [System.Windows.Markup.ContentProperty(nameof(Format))]
    public class FormatCondition : DependencyObject
    {
        public object Format { get; set; }
        public static readonly DependencyProperty FieldNameProperty = Dp.Reg<FormatCondition, string>(nameof(FieldName));
        public static readonly DependencyProperty ExpressionProperty = Dp.Reg<FormatCondition, string>(nameof(Expression));
        public static readonly DependencyProperty ApplyToRowProperty = Dp.Reg<FormatCondition, bool>(nameof(ApplyToRow));

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public string Expression { get => (string)GetValue(ExpressionProperty); set => SetValue(ExpressionProperty, value); }
        public bool ApplyToRow { get => (bool)GetValue(ApplyToRowProperty); set => SetValue(ApplyToRowProperty, value); }
    }

    /// <summary>The base of <see cref="GridControl"/> and <see cref="TreeListControl"/>: the rows are the
    /// items of <see cref="ItemsSource"/>, a row handle is an item's index.</summary>
    public abstract class DataControlBase : Control
    {
        public const int InvalidRowHandle = int.MinValue + 1;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<DataControlBase, object>(nameof(ItemsSource), null, (d, e) => ((DataControlBase)d).OnItemsSourceChanged(e.OldValue, e.NewValue));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).DataView?.ShowCurrent(e.NewValue)));
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(nameof(SelectedItems), typeof(IList), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnCurrentItemChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty SelectionModeProperty = Dp.Reg<DataControlBase, MultiSelectMode>(nameof(SelectionMode));
        public static readonly DependencyProperty AutoGenerateColumnsProperty = Dp.Reg<DataControlBase, AutoGenerateColumnsMode>(nameof(AutoGenerateColumns));
        public static readonly DependencyProperty ClipboardCopyModeProperty = Dp.Reg<DataControlBase, ClipboardCopyMode>(nameof(ClipboardCopyMode));
        public static readonly DependencyProperty ShowBorderProperty = Dp.Reg<DataControlBase, bool>(nameof(ShowBorder), true);
        public static readonly DependencyProperty ShowLoadingPanelProperty = Dp.Reg<DataControlBase, bool>(nameof(ShowLoadingPanel));
        public static readonly DependencyProperty FilterCriteriaProperty = DependencyProperty.Register(nameof(FilterCriteria), typeof(CriteriaOperator), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DetailDescriptorProperty = Dp.Reg<DataControlBase, DataControlDetailDescriptor>(nameof(DetailDescriptor));
        public static readonly DependencyProperty ThemeProperty = Dp.Reg<DataControlBase, string>(nameof(Theme));
        public static readonly DependencyProperty VerticalScrollbarVisibilityProperty = Dp.Reg<DataControlBase, ScrollBarVisibility>(nameof(VerticalScrollbarVisibility), ScrollBarVisibility.Auto);

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public IList SelectedItems { get => (IList)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public MultiSelectMode SelectionMode { get => (MultiSelectMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public AutoGenerateColumnsMode AutoGenerateColumns { get => (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }
        public ClipboardCopyMode ClipboardCopyMode { get => (ClipboardCopyMode)GetValue(ClipboardCopyModeProperty); set => SetValue(ClipboardCopyModeProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public bool ShowLoadingPanel { get => (bool)GetValue(ShowLoadingPanelProperty); set => SetValue(ShowLoadingPanelProperty, value); }
        public CriteriaOperator FilterCriteria { get => (CriteriaOperator)GetValue(FilterCriteriaProperty); set => SetValue(FilterCriteriaProperty, value); }
        public DataControlDetailDescriptor DetailDescriptor { get => (DataControlDetailDescriptor)GetValue(DetailDescriptorProperty); set => SetValue(DetailDescriptorProperty, value); }
        public string Theme { get => (string)GetValue(ThemeProperty); set => SetValue(ThemeProperty, value); }
        public ScrollBarVisibility VerticalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollbarVisibilityProperty); set => SetValue(VerticalScrollbarVisibilityProperty, value); }

        public event CurrentItemChangedEventHandler CurrentItemChanged;
        public event ItemsSourceChangedEventHandler ItemsSourceChanged;

        protected DataControlBase()
        {
            SelectedItems = new ObservableCollection<object>();
            Loaded += OnLoaded;
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs e) { }

        internal abstract DataViewBase DataView { get; }

        /// <summary>The columns the view shows, in order.</summary>
        internal abstract IEnumerable<ColumnBase> ShownColumns { get; }

        protected override IEnumerator LogicalChildren => Dp.Children(base.LogicalChildren, ShownColumns, new[] { DataView });

        /// <summary>Adopts the columns as logical children (their bindings read the grid's DataContext) and redraws them.</summary>
        internal void TrackColumns(INotifyCollectionChanged columns) => columns.CollectionChanged += (s, e) =>
        {
            if (e.OldItems != null) foreach (var c in e.OldItems) RemoveLogicalChild(c);
            if (e.NewItems != null) foreach (var c in e.NewItems) AddLogicalChild(c);
            DataView?.ShowColumns();
        };

        /// <summary>Makes the view a logical child, drawn by the control's template, and hands it this control.</summary>
        internal static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DataControlBase)d;
            if (e.OldValue is DataViewBase old) { control.RemoveLogicalChild(old); old.DataControl = null; }
            if (e.NewValue is DataViewBase view) { control.AddLogicalChild(view); view.DataControl = control; }
        }

        /// <summary>Lets the tree list raise its selection event.</summary>
        internal virtual void OnRowsSelected() { }

        public ColumnBase CurrentColumn { get; set; }

        public object GetFocusedRow() => DataView == null ? null : GetRow(DataView.FocusedRowHandle);

        /// <summary>Rows are not reordered by the stand-in: the visible index is the row handle.</summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex) => GetRowHandleByListIndex(visibleIndex);

        /// <summary>
        /// Only the column's SortOrder is set here, and the rows stay in ItemsSource order, while
        /// DevExpress reorders the rows by that column.
        /// </summary>
        public void SortBy(ColumnBase column, ColumnSortOrder sortOrder = ColumnSortOrder.Ascending) => column.SortOrder = sortOrder;

        internal IList<object> Rows => (ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

        public int VisibleRowCount => Rows.Count;

        public object GetRow(int rowHandle)
        {
            var rows = Rows;
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public int GetListIndexByRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count ? rowHandle : -1;
        public int GetRowHandleByListIndex(int listIndex) => listIndex >= 0 && listIndex < Rows.Count ? listIndex : InvalidRowHandle;

        /// <summary>
        /// The value is read only through TypeDescriptor with the whole field name. A dotted path
        /// to a nested property or an unbound column therefore gives null here, unlike DevExpress,
        /// which resolves both.
        /// </summary>
        public object GetCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            return row == null ? null : TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }

        public int[] GetSelectedRowHandles() => SelectedItems.Cast<object>().Select(Rows.IndexOf).Where(i => i >= 0).ToArray();

        public void SelectAll()
        {
            SelectedItems.Clear();
            foreach (var row in Rows) SelectedItems.Add(row);
        }

        public void UnselectAll() => SelectedItems.Clear();

        /// <summary>The rows are read again from ItemsSource on each call; the view redraws them.</summary>
        public void RefreshData() => DataView?.ShowRows();

        protected virtual void OnItemsSourceChanged(object oldValue, object newValue)
        {
            DataView?.ShowColumns();
            DataView?.ShowRows();
            ItemsSourceChanged?.Invoke(this, new ItemsSourceChangedEventArgs());
        }

        void OnCurrentItemChanged(object oldValue, object newValue)
        {
            DataView?.ShowCurrent(newValue);
            CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(newValue));
        }
    }

    [System.Windows.Markup.ContentProperty(nameof(Columns))]
    public class GridControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty = Dp.Reg<GridControl, TableView>(nameof(View), null, OnViewChanged);

        static GridControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof(GridControl), new FrameworkPropertyMetadata(typeof(GridControl)));

        /// <summary>A table view until the XAML sets another.</summary>
        public GridControl()
        {
            TrackColumns(Columns);
            View = new TableView();
        }

        public TableView View { get => (TableView)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ObservableCollection<GridControlBand> Bands { get; } = new ObservableCollection<GridControlBand>();

        internal override DataViewBase DataView => View;
        internal override IEnumerable<ColumnBase> ShownColumns => Columns.Concat(Bands.SelectMany(b => b.Columns));

        /// <summary>An unbound column's value for a row, as the CustomUnboundColumnData handlers give it.</summary>
        internal object UnboundValue(ColumnBase column, object row)
        {
            // The row argument is never passed on, so a CustomUnboundColumnData handler can't tell
            // which row it is asked about, unlike DevExpress, whose event data names the row's
            // list index.
            var e = new GridColumnDataEventArgs { Column = column, IsGetData = true };
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        public bool AutoExpandAllGroups { get; set; }

        /// <summary>The stand-in does not group rows, so no row is an expanded group row.</summary>
        public bool IsGroupRowExpanded(int rowHandle) => false;

        /// <summary>Detail rows are not shown by the stand-in.</summary>
        public void ExpandMasterRow(int rowHandle) { }

        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnSortEventHandler CustomColumnGroup;
        public event GridColumnDataEventHandler CustomUnboundColumnData;
    }

    public class TreeListControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty = Dp.Reg<TreeListControl, TreeListView>(nameof(View), null, OnViewChanged);

        static TreeListControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListControl), new FrameworkPropertyMetadata(typeof(TreeListControl)));

        /// <summary>A tree list view until the XAML sets another.</summary>
        public TreeListControl()
        {
            TrackColumns(Columns);
            View = new TreeListView();
        }

        public TreeListView View { get => (TreeListView)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        internal override DataViewBase DataView => View;
        internal override IEnumerable<ColumnBase> ShownColumns => Columns;
        internal override void OnRowsSelected() => SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs());

        public IEnumerable<TreeListNode> GetSelectedNodes()
        {
            var selected = SelectedItems?.Cast<object>().ToList() ?? new List<object>();
            if (View == null) yield break;
            var it = new TreeListNodeIterator(View.Nodes, true);
            while (it.MoveNext()) if (selected.Contains(it.Current.Content)) yield return it.Current;
        }

        /// <summary>The rows that pass no filter of the stand-in: all of them, in order.</summary>
        public IList VisibleItems => (IList)Rows;

        public event GridSelectionChangedEventHandler SelectionChanged;
    }

    /// <summary>The base of the grid views: focus, editing options and the row events the project handles.</summary>
    public abstract partial class DataViewBase : Control
    {
        public static readonly DependencyProperty AllowEditingProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowEditing), true);
        public static readonly DependencyProperty AllowSortingProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowSorting), true);
        public static readonly DependencyProperty AllowResizingProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowResizing), true);
        public static readonly DependencyProperty AllowColumnMovingProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowColumnMoving), true);
        public static readonly DependencyProperty AllowColumnFilterEditorProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowColumnFilterEditor), true);
        public static readonly DependencyProperty AllowScrollAnimationProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowScrollAnimation));
        public static readonly DependencyProperty AllowDragDropProperty = Dp.Reg<DataViewBase, bool>(nameof(AllowDragDrop));
        public static readonly DependencyProperty AutoWidthProperty = Dp.Reg<DataViewBase, bool>(nameof(AutoWidth));
        public static readonly DependencyProperty BestFitModeProperty = Dp.Reg<DataViewBase, BestFitMode>(nameof(BestFitMode));
        public static readonly DependencyProperty ColumnFilterPopupModeProperty = Dp.Reg<DataViewBase, ColumnFilterPopupMode>(nameof(ColumnFilterPopupMode));
        public static readonly DependencyProperty FadeSelectionOnLostFocusProperty = Dp.Reg<DataViewBase, bool>(nameof(FadeSelectionOnLostFocus), true);
        public static readonly DependencyProperty IsColumnMenuEnabledProperty = Dp.Reg<DataViewBase, bool>(nameof(IsColumnMenuEnabled), true);
        public static readonly DependencyProperty NavigationStyleProperty = Dp.Reg<DataViewBase, GridViewNavigationStyle>(nameof(NavigationStyle), GridViewNavigationStyle.Cell);
        public static readonly DependencyProperty ShowFilterPanelModeProperty = Dp.Reg<DataViewBase, ShowFilterPanelMode>(nameof(ShowFilterPanelMode));
        public static readonly DependencyProperty ShowSearchPanelModeProperty = Dp.Reg<DataViewBase, ShowSearchPanelMode>(nameof(ShowSearchPanelMode), default, (d, e) => ((DataViewBase)d).ShowSearchPanel());
        public static readonly DependencyProperty ShowIndicatorProperty = Dp.Reg<DataViewBase, bool>(nameof(ShowIndicator), true);
        public static readonly DependencyProperty ShowTotalSummaryProperty = Dp.Reg<DataViewBase, bool>(nameof(ShowTotalSummary));
        public static readonly DependencyProperty ShowHorizontalLinesProperty = Dp.Reg<DataViewBase, bool>(nameof(ShowHorizontalLines), true);
        public static readonly DependencyProperty ShowVerticalLinesProperty = Dp.Reg<DataViewBase, bool>(nameof(ShowVerticalLines), true);
        public static readonly DependencyProperty VerticalScrollbarVisibilityProperty = Dp.Reg<DataViewBase, ScrollBarVisibility>(nameof(VerticalScrollbarVisibility), ScrollBarVisibility.Auto);
        public static readonly DependencyProperty CellStyleProperty = Dp.Reg<DataViewBase, Style>(nameof(CellStyle));
        public static readonly DependencyProperty RowStyleProperty = Dp.Reg<DataViewBase, Style>(nameof(RowStyle));
        public static readonly DependencyProperty FocusedRowHandleProperty = DependencyProperty.Register(nameof(FocusedRowHandle), typeof(int), typeof(DataViewBase),
            new FrameworkPropertyMetadata(DataControlBase.InvalidRowHandle, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataViewBase)d).OnFocusedRowHandleChanged((int)e.OldValue, (int)e.NewValue)));

        public bool AllowEditing { get => (bool)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool AllowSorting { get => (bool)GetValue(AllowSortingProperty); set => SetValue(AllowSortingProperty, value); }
        public bool AllowResizing { get => (bool)GetValue(AllowResizingProperty); set => SetValue(AllowResizingProperty, value); }
        public bool AllowColumnMoving { get => (bool)GetValue(AllowColumnMovingProperty); set => SetValue(AllowColumnMovingProperty, value); }
        public bool AllowColumnFilterEditor { get => (bool)GetValue(AllowColumnFilterEditorProperty); set => SetValue(AllowColumnFilterEditorProperty, value); }
        public bool AllowScrollAnimation { get => (bool)GetValue(AllowScrollAnimationProperty); set => SetValue(AllowScrollAnimationProperty, value); }
        public bool AllowDragDrop { get => (bool)GetValue(AllowDragDropProperty); set => SetValue(AllowDragDropProperty, value); }
        public bool AutoWidth { get => (bool)GetValue(AutoWidthProperty); set => SetValue(AutoWidthProperty, value); }
        public BestFitMode BestFitMode { get => (BestFitMode)GetValue(BestFitModeProperty); set => SetValue(BestFitModeProperty, value); }
        public ColumnFilterPopupMode ColumnFilterPopupMode { get => (ColumnFilterPopupMode)GetValue(ColumnFilterPopupModeProperty); set => SetValue(ColumnFilterPopupModeProperty, value); }
        public bool FadeSelectionOnLostFocus { get => (bool)GetValue(FadeSelectionOnLostFocusProperty); set => SetValue(FadeSelectionOnLostFocusProperty, value); }
        public bool IsColumnMenuEnabled { get => (bool)GetValue(IsColumnMenuEnabledProperty); set => SetValue(IsColumnMenuEnabledProperty, value); }
        public GridViewNavigationStyle NavigationStyle { get => (GridViewNavigationStyle)GetValue(NavigationStyleProperty); set => SetValue(NavigationStyleProperty, value); }
        public ShowFilterPanelMode ShowFilterPanelMode { get => (ShowFilterPanelMode)GetValue(ShowFilterPanelModeProperty); set => SetValue(ShowFilterPanelModeProperty, value); }
        public ShowSearchPanelMode ShowSearchPanelMode { get => (ShowSearchPanelMode)GetValue(ShowSearchPanelModeProperty); set => SetValue(ShowSearchPanelModeProperty, value); }
        public bool ShowIndicator { get => (bool)GetValue(ShowIndicatorProperty); set => SetValue(ShowIndicatorProperty, value); }
        public bool ShowTotalSummary { get => (bool)GetValue(ShowTotalSummaryProperty); set => SetValue(ShowTotalSummaryProperty, value); }
        public bool ShowHorizontalLines { get => (bool)GetValue(ShowHorizontalLinesProperty); set => SetValue(ShowHorizontalLinesProperty, value); }
        public bool ShowVerticalLines { get => (bool)GetValue(ShowVerticalLinesProperty); set => SetValue(ShowVerticalLinesProperty, value); }
        public ScrollBarVisibility VerticalScrollbarVisibility { get => (ScrollBarVisibility)GetValue(VerticalScrollbarVisibilityProperty); set => SetValue(VerticalScrollbarVisibilityProperty, value); }
        public Style CellStyle { get => (Style)GetValue(CellStyleProperty); set => SetValue(CellStyleProperty, value); }
        public Style RowStyle { get => (Style)GetValue(RowStyleProperty); set => SetValue(RowStyleProperty, value); }
        public int FocusedRowHandle { get => (int)GetValue(FocusedRowHandleProperty); set => SetValue(FocusedRowHandleProperty, value); }

        public static readonly DependencyProperty ShowColumnHeadersProperty = Dp.Reg<DataViewBase, bool>(nameof(ShowColumnHeaders), true);
        public bool ShowColumnHeaders { get => (bool)GetValue(ShowColumnHeadersProperty); set => SetValue(ShowColumnHeadersProperty, value); }

        /// <summary>The grid or tree list whose rows the view draws.</summary>
        public DataControlBase DataControl
        {
            get => dataControl;
            internal set { dataControl = value; ShowColumns(); ShowRows(); }
        }

        public ColumnBase CurrentColumn { get; set; }

        DataControlBase dataControl;
        bool searchPanelShown;

        /// <summary>Whether the search panel is shown: always, never, or as the Commands last set it.</summary>
        public bool ActualShowSearchPanel => ShowSearchPanelMode == ShowSearchPanelMode.Always || (ShowSearchPanelMode != ShowSearchPanelMode.Never && searchPanelShown);

        public DataViewCommands Commands => new DataViewCommands(this);

        public class DataViewCommands
        {
            readonly DataViewBase view;
            internal DataViewCommands(DataViewBase view) { this.view = view; }
            public System.Windows.Input.ICommand ShowSearchPanel => new DevExpress.Mvvm.DelegateCommand<object>(_ => view.ShowSearchPanel(true));
            public System.Windows.Input.ICommand HideSearchPanel => new DevExpress.Mvvm.DelegateCommand<object>(_ => view.ShowSearchPanel(false));
        }

        /// <summary>Shows the search box as <see cref="ActualShowSearchPanel"/> says, after the Commands set <paramref name="shown"/>.</summary>
        void ShowSearchPanel(bool? shown = null)
        {
            if (shown.HasValue) searchPanelShown = shown.Value;
            if (SearchControl == null) return;
            SearchControl.Visibility = ActualShowSearchPanel ? Visibility.Visible : Visibility.Collapsed;
            if (shown == true) SearchControl.Focus();
            if (!ActualShowSearchPanel) SearchControl.SearchText = null;
        }

        /// <summary>The search box above the rows: its text filters them.</summary>
        public DevExpress.Xpf.Editors.SearchControl SearchControl { get; set; }

        public bool PrintAutoWidth { get; set; } = true;

        /// <summary>Writes the rows as CSV: a header line of the visible columns, then one line per row.</summary>
        public void ExportToCsv(string filePath, DevExpress.XtraPrinting.CsvExportOptions options)
        {
            var columns = (DataControl switch { GridControl g => g.Columns.Cast<ColumnBase>(), TreeListControl t => t.Columns.Cast<ColumnBase>(), _ => Enumerable.Empty<ColumnBase>() })
                .Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).ToList();
            // Of the export options only Separator is read, and the file is written with
            // StreamWriter's default encoding, while DevExpress applies the other options as well,
            // such as Encoding.
            string sep = options?.Separator ?? ",";
            string Quote(object v)
            {
                var s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) ?? "";
                return s.Contains(sep) || s.Contains('"') || s.Contains('\n') ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
            }
            using var writer = new System.IO.StreamWriter(filePath);
            writer.WriteLine(string.Join(sep, columns.Select(c => Quote(c.Header ?? c.FieldName))));
            for (int i = 0; i < (DataControl?.VisibleRowCount ?? 0); i++)
                writer.WriteLine(string.Join(sep, columns.Select(c => Quote(DataControl.GetCellValue(i, c.FieldName)))));
        }
        /// <summary>
        /// Empty in this stub, so column widths stay as set, unlike DevExpress, which resizes the
        /// columns to fit their content.
        /// </summary>
        public void BestFitColumns() { }

        public event FocusedRowHandleChangedEventHandler FocusedRowHandleChanged;
        public event RowDoubleClickEventHandler RowDoubleClick;
        public event DragRecordOverEventHandler DragRecordOver;
        public event DropRecordEventHandler DropRecord;
        public event StartRecordDragEventHandler StartRecordDrag;
        public event CompleteRecordDragDropEventHandler CompleteRecordDragDrop;

        public object GetFocusedRow() => DataControl?.GetRow(FocusedRowHandle);

        void OnFocusedRowHandleChanged(int oldHandle, int newHandle)
        {
            ShowCurrent(DataControl?.GetRow(newHandle));
            FocusedRowHandleChanged?.Invoke(this, new FocusedRowHandleChangedEventArgs(newHandle));
        }
    }

    public abstract class GridViewBase : DataViewBase
    {
        public static readonly DependencyProperty ShowGroupPanelProperty = Dp.Reg<GridViewBase, bool>(nameof(ShowGroupPanel), true);
        public GridControl Grid => DataControl as GridControl;
        public bool ShowGroupPanel { get => (bool)GetValue(ShowGroupPanelProperty); set => SetValue(ShowGroupPanelProperty, value); }
    }

    public partial class TableView : GridViewBase
    {
        public static readonly DependencyProperty CanUserAddRowsProperty = Dp.Reg<TableView, bool>(nameof(CanUserAddRows));
        public static readonly DependencyProperty CanUserDeleteRowsProperty = Dp.Reg<TableView, bool>(nameof(CanUserDeleteRows));
        public static readonly DependencyProperty CanUserResizeColumnsProperty = Dp.Reg<TableView, bool>(nameof(CanUserResizeColumns), true);
        public static readonly DependencyProperty ColumnHeaderAutoHeightProperty = Dp.Reg<TableView, bool>(nameof(ColumnHeaderAutoHeight));
        public static readonly DependencyProperty IsFilterEnabledProperty = Dp.Reg<TableView, bool>(nameof(IsFilterEnabled), true);
        public static readonly DependencyProperty ShowFixedTotalSummaryProperty = Dp.Reg<TableView, bool>(nameof(ShowFixedTotalSummary));
        public static readonly DependencyProperty TotalSummaryPositionProperty = Dp.Reg<TableView, TotalSummaryPosition>(nameof(TotalSummaryPosition));
        public static readonly DependencyProperty VerticalScrollingModeProperty = Dp.Reg<TableView, VerticalScrollingMode>(nameof(VerticalScrollingMode));

        public bool CanUserAddRows { get => (bool)GetValue(CanUserAddRowsProperty); set => SetValue(CanUserAddRowsProperty, value); }
        public bool CanUserDeleteRows { get => (bool)GetValue(CanUserDeleteRowsProperty); set => SetValue(CanUserDeleteRowsProperty, value); }
        public bool CanUserResizeColumns { get => (bool)GetValue(CanUserResizeColumnsProperty); set => SetValue(CanUserResizeColumnsProperty, value); }
        public bool ColumnHeaderAutoHeight { get => (bool)GetValue(ColumnHeaderAutoHeightProperty); set => SetValue(ColumnHeaderAutoHeightProperty, value); }
        public bool IsFilterEnabled { get => (bool)GetValue(IsFilterEnabledProperty); set => SetValue(IsFilterEnabledProperty, value); }
        public bool ShowFixedTotalSummary { get => (bool)GetValue(ShowFixedTotalSummaryProperty); set => SetValue(ShowFixedTotalSummaryProperty, value); }
        public TotalSummaryPosition TotalSummaryPosition { get => (TotalSummaryPosition)GetValue(TotalSummaryPositionProperty); set => SetValue(TotalSummaryPositionProperty, value); }
        public VerticalScrollingMode VerticalScrollingMode { get => (VerticalScrollingMode)GetValue(VerticalScrollingModeProperty); set => SetValue(VerticalScrollingModeProperty, value); }
        public static readonly DependencyProperty ShowValidationAttributeErrorMessagesProperty = Dp.Reg<TableView, bool>(nameof(ShowValidationAttributeErrorMessages), true);
        public static readonly DependencyProperty ShowSearchPanelCloseButtonProperty = Dp.Reg<TableView, bool>(nameof(ShowSearchPanelCloseButton), true);
        public static readonly DependencyProperty ShowSearchPanelFindButtonProperty = Dp.Reg<TableView, bool>(nameof(ShowSearchPanelFindButton));
        public static readonly DependencyProperty AllowDragMultipleRowsProperty = Dp.Reg<TableView, bool>(nameof(AllowDragMultipleRows));
        public static readonly DependencyProperty AllowProportionalColumnsProperty = Dp.Reg<TableView, bool>(nameof(AllowProportionalColumns));
        public static readonly DependencyProperty UseOptimizedFilteringProperty = Dp.Reg<TableView, bool>(nameof(UseOptimizedFiltering));
        public static readonly DependencyProperty EditorShowModeProperty = Dp.Reg<TableView, EditorShowMode>(nameof(EditorShowMode));
        public static readonly DependencyProperty ShowCriteriaInAutoFilterRowProperty = Dp.Reg<TableView, bool>(nameof(ShowCriteriaInAutoFilterRow));
        public static readonly DependencyProperty ShowAutoFilterRowProperty = Dp.Reg<TableView, bool>(nameof(ShowAutoFilterRow));
        public bool ShowValidationAttributeErrorMessages { get => (bool)GetValue(ShowValidationAttributeErrorMessagesProperty); set => SetValue(ShowValidationAttributeErrorMessagesProperty, value); }
        public bool ShowSearchPanelCloseButton { get => (bool)GetValue(ShowSearchPanelCloseButtonProperty); set => SetValue(ShowSearchPanelCloseButtonProperty, value); }
        public bool ShowSearchPanelFindButton { get => (bool)GetValue(ShowSearchPanelFindButtonProperty); set => SetValue(ShowSearchPanelFindButtonProperty, value); }
        public bool AllowDragMultipleRows { get => (bool)GetValue(AllowDragMultipleRowsProperty); set => SetValue(AllowDragMultipleRowsProperty, value); }
        public bool AllowProportionalColumns { get => (bool)GetValue(AllowProportionalColumnsProperty); set => SetValue(AllowProportionalColumnsProperty, value); }
        public bool UseOptimizedFiltering { get => (bool)GetValue(UseOptimizedFilteringProperty); set => SetValue(UseOptimizedFilteringProperty, value); }
        public EditorShowMode EditorShowMode { get => (EditorShowMode)GetValue(EditorShowModeProperty); set => SetValue(EditorShowModeProperty, value); }
        public bool ShowCriteriaInAutoFilterRow { get => (bool)GetValue(ShowCriteriaInAutoFilterRowProperty); set => SetValue(ShowCriteriaInAutoFilterRowProperty, value); }
        public bool ShowAutoFilterRow { get => (bool)GetValue(ShowAutoFilterRowProperty); set => SetValue(ShowAutoFilterRowProperty, value); }
        public ObservableCollection<FormatCondition> FormatConditions { get; } = new ObservableCollection<FormatCondition>();

        public event GridRowValidationEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
    }

    /// <summary>The tree view of a <see cref="TreeListControl"/>: nodes are built from the rows by
    /// <see cref="KeyFieldName"/> and <see cref="ParentFieldName"/>, or from <see cref="ChildNodesPath"/>.</summary>
    public partial class TreeListView : DataViewBase
    {
        public static readonly DependencyProperty KeyFieldNameProperty = Dp.Reg<TreeListView, string>(nameof(KeyFieldName));
        public static readonly DependencyProperty ParentFieldNameProperty = Dp.Reg<TreeListView, string>(nameof(ParentFieldName));
        public static readonly DependencyProperty ChildNodesPathProperty = Dp.Reg<TreeListView, string>(nameof(ChildNodesPath));
        public static readonly DependencyProperty CheckBoxFieldNameProperty = Dp.Reg<TreeListView, string>(nameof(CheckBoxFieldName));
        public static readonly DependencyProperty ExpandStateFieldNameProperty = Dp.Reg<TreeListView, string>(nameof(ExpandStateFieldName));
        public static readonly DependencyProperty ShowCheckboxesProperty = Dp.Reg<TreeListView, bool>(nameof(ShowCheckboxes));
        public static readonly DependencyProperty TreeDerivationModeProperty = Dp.Reg<TreeListView, TreeDerivationMode>(nameof(TreeDerivationMode));
        public static readonly DependencyProperty FilterModeProperty = Dp.Reg<TreeListView, TreeListFilteringMode>(nameof(FilterMode));

        public string KeyFieldName { get => (string)GetValue(KeyFieldNameProperty); set => SetValue(KeyFieldNameProperty, value); }
        public string ParentFieldName { get => (string)GetValue(ParentFieldNameProperty); set => SetValue(ParentFieldNameProperty, value); }
        public string ChildNodesPath { get => (string)GetValue(ChildNodesPathProperty); set => SetValue(ChildNodesPathProperty, value); }
        public string CheckBoxFieldName { get => (string)GetValue(CheckBoxFieldNameProperty); set => SetValue(CheckBoxFieldNameProperty, value); }
        public string ExpandStateFieldName { get => (string)GetValue(ExpandStateFieldNameProperty); set => SetValue(ExpandStateFieldNameProperty, value); }
        public bool ShowCheckboxes { get => (bool)GetValue(ShowCheckboxesProperty); set => SetValue(ShowCheckboxesProperty, value); }
        public TreeDerivationMode TreeDerivationMode { get => (TreeDerivationMode)GetValue(TreeDerivationModeProperty); set => SetValue(TreeDerivationModeProperty, value); }
        public TreeListFilteringMode FilterMode { get => (TreeListFilteringMode)GetValue(FilterModeProperty); set => SetValue(FilterModeProperty, value); }

        public event TreeList.TreeListNodeChangedEventHandler NodeChanged;
        public event TreeList.TreeListNodeEventHandler NodeExpanded;
        public event TreeList.TreeListNodeEventHandler NodeCheckStateChanged;
        public event TreeList.TreeListNodeFilterEventHandler CustomNodeFilter;

        /// <summary>The root nodes, built from the rows each time they are read; a row keeps its node (and
        /// so its expanded state) from one build to the next.</summary>
        public TreeListNodeCollection Nodes
        {
            get
            {
                var roots = new TreeListNodeCollection();
                var rows = DataControl?.Rows ?? new List<object>();
                var previous = nodeOf;
                nodeOf = new Dictionary<object, TreeListNode>(ReferenceEqualityComparer.Instance);
                TreeListNode NodeOf(object row, int handle)
                {
                    if (!previous.TryGetValue(row, out var node)) node = new TreeListNode { Content = row };
                    node.Nodes.Clear();
                    node.RowHandle = handle;
                    nodeOf[row] = node;
                    return node;
                }
                TreeListNode Build(object row)
                {
                    var node = NodeOf(row, DataControlBase.InvalidRowHandle);
                    if (Value(row, ChildNodesPath) is IEnumerable children && !(children is string))
                        foreach (var child in children) if (child != null && !nodeOf.ContainsKey(child)) node.Nodes.Add(Build(child));
                    return node;
                }
                if (!string.IsNullOrEmpty(ChildNodesPath))
                {
                    for (int i = 0; i < rows.Count; i++) if (rows[i] != null && !nodeOf.ContainsKey(rows[i])) { var n = Build(rows[i]); n.RowHandle = i; roots.Add(n); }
                    return roots;
                }
                var nodes = rows.Select((r, i) => (r, i)).Where(x => x.r != null).Select(x => NodeOf(x.r, x.i)).ToList();
                if (string.IsNullOrEmpty(KeyFieldName) || string.IsNullOrEmpty(ParentFieldName))
                {
                    foreach (var n in nodes) roots.Add(n);
                    return roots;
                }
                var byKey = new Dictionary<object, TreeListNode>();
                foreach (var n in nodes)
                {
                    var key = Value(n.Content, KeyFieldName);
                    if (key != null && !byKey.ContainsKey(key)) byKey.Add(key, n);
                }
                foreach (var n in nodes)
                {
                    var parentKey = Value(n.Content, ParentFieldName);
                    if (parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != n) parent.Nodes.Add(n);
                    else roots.Add(n);
                }
                return roots;
            }
        }

        Dictionary<object, TreeListNode> nodeOf = new Dictionary<object, TreeListNode>(ReferenceEqualityComparer.Instance);

        static object Value(object row, string field) => row == null ? null : TypeDescriptor.GetProperties(row)[field]?.GetValue(row);

        /// <summary>The node of the current row.</summary>
        public TreeListNode FocusedNode
        {
            get => CurrentNode ?? GetNodeByRowHandle(FocusedRowHandle);
            set
            {
                var index = value == null || DataControl == null ? -1 : DataControl.Rows.IndexOf(value.Content);
                FocusedRowHandle = index < 0 ? DataControlBase.InvalidRowHandle : index;
                ShowCurrent(value?.Content);
            }
        }

        /// <summary>The node whose content is the row of <paramref name="rowHandle"/>.</summary>
        public TreeListNode GetNodeByRowHandle(int rowHandle)
        {
            var row = DataControl?.GetRow(rowHandle);
            if (row == null) return null;
            var it = new TreeListNodeIterator(Nodes, true);
            while (it.MoveNext()) if (ReferenceEquals(it.Current.Content, row)) return it.Current;
            return null;
        }

        public TreeListNode GetNodeByCellValue(string fieldName, object value)
        {
            var it = new TreeListNodeIterator(Nodes, true);
            while (it.MoveNext()) if (Equals(Value(it.Current.Content, fieldName), value)) return it.Current;
            return null;
        }

        public TreeListNode GetNodeByKeyValue(object key) => GetNodeByCellValue(KeyFieldName, key);
        /// <summary>
        /// The visible index is taken as a row handle, which is the row's position in ItemsSource,
        /// while in DevExpress it counts only the nodes shown, in tree order below expanded
        /// parents.
        /// </summary>
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex) => GetNodeByRowHandle(visibleIndex);

        /// <summary>The row under <paramref name="point"/> (relative to the view).</summary>
        public TreeListViewHitInfo CalcHitInfo(Point point) => new TreeListViewHitInfo { RowHandle = GetRowHandleByTreeElement(InputHitTest(point) as DependencyObject) };

        public void ExpandNode(int rowHandle) { var n = GetNodeByRowHandle(rowHandle); if (n != null) n.IsExpanded = true; ShowRows(); }
        public void ExpandToLevel(int level) => Expand(n => n.Level < level);
        public void ExpandAllNodes() => Expand(n => true);
        public void CollapseAllNodes() => Expand(n => false);

        void Expand(Func<TreeListNode, bool> expanded)
        {
            var it = new TreeListNodeIterator(Nodes, true);
            while (it.MoveNext()) it.Current.IsExpanded = expanded(it.Current);
            ShowRows();
        }
    }

    public class TreeListNodeCollection : Collection<TreeListNode>
    {
        readonly TreeListNode owner;
        public TreeListNodeCollection() { }
        internal TreeListNodeCollection(TreeListNode owner) { this.owner = owner; }

        protected override void InsertItem(int index, TreeListNode item)
        {
            item.ParentNode = owner;
            base.InsertItem(index, item);
        }
    }

    public class TreeListNode : DevExpress.Data.TreeList.TreeListNodeBase, INotifyPropertyChanged
    {
        public TreeListNode() { Nodes = new TreeListNodeCollection(this); }

        public bool? IsChecked { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodeCollection Nodes { get; }
        public int RowHandle { get; internal set; } = DataControlBase.InvalidRowHandle;
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        protected void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);
    }

    /// <summary>Walks nodes depth first, parents before their children.</summary>
    public class TreeListNodeIterator : IEnumerator<TreeListNode>
    {
        readonly IList<TreeListNode> roots;
        readonly bool visitChildren;
        readonly Stack<TreeListNode> pending = new Stack<TreeListNode>();

        public TreeListNodeIterator(TreeListNodeCollection nodes, bool visitChildren)
        {
            roots = nodes.ToList();
            this.visitChildren = visitChildren;
            Reset();
        }

        public TreeListNode Current { get; private set; }
        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            if (pending.Count == 0) { Current = null; return false; }
            Current = pending.Pop();
            if (visitChildren) for (int i = Current.Nodes.Count - 1; i >= 0; i--) pending.Push(Current.Nodes[i]);
            return true;
        }

        public void Reset()
        {
            pending.Clear();
            Current = null;
            for (int i = roots.Count - 1; i >= 0; i--) pending.Push(roots[i]);
        }

        public void Dispose() { }
    }

    public class GridViewHitInfoBase
    {
        public int RowHandle { get; set; }
    }

    public class TableViewHitInfo : GridViewHitInfoBase { }
    public class TreeListViewHitInfo : GridViewHitInfoBase { }

    public class RowData
    {
        public object Row { get; set; }
        public int Level { get; set; }
        public int RowHandle { get; set; }
    }

    /// <summary>What a cell template shows: the row, the column and the cell's value; a value set here is
    /// written back to the row's field.</summary>
    public class GridCellData
    {
        object value;

        public RowData RowData { get; set; }
        public ColumnBase Column { get; set; }
        public object Value
        {
            get => value;
            set
            {
                this.value = value;
                var member = Column?.FieldName == null || RowData?.Row == null ? null : TypeDescriptor.GetProperties(RowData.Row)[Column.FieldName];
                if (WritesBack && member != null && !member.IsReadOnly)
                    member.SetValue(RowData.Row, value == null || member.PropertyType.IsInstanceOfType(value) ? value : member.Converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value));
            }
        }
        public object Data => RowData?.Row;
        public string DisplayText => Convert.ToString(Value);

        internal bool WritesBack { get; set; }
    }

    public class EditGridCellData : GridCellData { }

    public class RowControl : Control { }
    public class DataRowControl : Control { }
    public class LightweightCellEditor : Control { }
    public class DataPresenter : StackPanel { }

    /// <summary>A search box placed apart from its view: its text is the view's search text.</summary>
    public class GridSearchControl : DevExpress.Xpf.Editors.SearchControl
    {
        public static readonly DependencyProperty ViewProperty = Dp.Reg<GridSearchControl, DataViewBase>(nameof(View));
        public DataViewBase View { get => (DataViewBase)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (View?.SearchControl != null && View.SearchControl != this) View.SearchControl.SearchText = Text;
        }
    }

    public class FocusedRowHandleChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowHandleChangedEventArgs(int newHandle) { RowHandle = newHandle; }
        public int RowHandle { get; }
        public RowData RowData { get; set; }
    }

    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public GridViewHitInfoBase HitInfo { get; set; }
    }

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(object newItem) { NewItem = newItem; }
        public object NewItem { get; }
    }

    public class ItemsSourceChangedEventArgs : RoutedEventArgs
    {
    }

    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public ColumnBase Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class GridColumnDataEventArgs : EventArgs
    {
        public ColumnBase Column { get; set; }
        public bool IsGetData { get; set; }
        public object Value { get; set; }
    }

    public class GridRowValidationEventArgs : RoutedEventArgs
    {
        public object Row { get; set; }
        public int RowHandle { get; set; }
        public bool IsValid { get; set; } = true;
        public object ErrorContent { get; set; }
    }

    public class InvalidRowExceptionEventArgs : RoutedEventArgs
    {
        public int RowHandle { get; set; }
        public string ErrorText { get; set; }
        public Exception Exception { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public int RowHandle { get; set; }
        public ColumnBase Column { get; set; }
        public object Value { get; set; }
        public object OldValue { get; set; }
    }

    public class CurrentColumnChangedEventArgs : RoutedEventArgs
    {
        public ColumnBase NewColumn { get; set; }
    }

    public delegate void FocusedRowHandleChangedEventHandler(object sender, FocusedRowHandleChangedEventArgs e);
    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
    public delegate void ItemsSourceChangedEventHandler(object sender, ItemsSourceChangedEventArgs e);
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public delegate void GridColumnDataEventHandler(object sender, GridColumnDataEventArgs e);
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
}

namespace DevExpress.Xpf.Grid.TreeList
{
    public class TreeListNodeEventArgs : RoutedEventArgs
    {
        public TreeListNodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class TreeListNodeChangedEventArgs : TreeListNodeEventArgs
    {
        public TreeListNodeChangedEventArgs(TreeListNode node, DevExpress.Data.TreeList.NodeChangeType changeType) : base(node) { ChangeType = changeType; }
        public DevExpress.Data.TreeList.NodeChangeType ChangeType { get; }
    }

    public class TreeListNodeFilterEventArgs : TreeListNodeEventArgs
    {
        public TreeListNodeFilterEventArgs(TreeListNode node) : base(node) { }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public class TreeListCellValueChangedEventArgs : TreeListNodeEventArgs
    {
        public TreeListCellValueChangedEventArgs(TreeListNode node) : base(node) { }
        public ColumnBase Column { get; set; }
        public object Value { get; set; }
        public object OldValue { get; set; }
    }

    public class TreeListCustomColumnSortEventArgs : CustomColumnSortEventArgs
    {
    }

    public delegate void TreeListNodeEventHandler(object sender, TreeListNodeEventArgs e);
    public delegate void TreeListNodeChangedEventHandler(object sender, TreeListNodeChangedEventArgs e);
    public delegate void TreeListNodeFilterEventHandler(object sender, TreeListNodeFilterEventArgs e);
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>A column's width: pixels, Auto (best fit) or a star share ("*", "2*").</summary>
    [TypeConverter(typeof(GridColumnWidthConverter))]
    public struct GridColumnWidth
    {
        public GridColumnWidth(double value, GridColumnUnitType unitType = GridColumnUnitType.Pixel)
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; }
        public GridColumnUnitType UnitType { get; }
        public static GridColumnWidth Auto => new GridColumnWidth(double.NaN, GridColumnUnitType.Auto);

        public static implicit operator GridColumnWidth(double value) => new GridColumnWidth(value);
        public static implicit operator double(GridColumnWidth width) => width.Value;
    }

    public enum GridColumnUnitType { Pixel, Auto, Star }

    /// <summary>Reads a column width written in XAML: a number, "Auto", or a star share.</summary>
    public class GridColumnWidthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            text = text.Trim();
            if (string.Equals(text, "Auto", StringComparison.OrdinalIgnoreCase))
                return GridColumnWidth.Auto;
            if (text.EndsWith("*"))
                return new GridColumnWidth(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), System.Globalization.CultureInfo.InvariantCulture), GridColumnUnitType.Star);
            return new GridColumnWidth(double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
