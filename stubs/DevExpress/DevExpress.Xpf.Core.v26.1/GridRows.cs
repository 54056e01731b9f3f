// Stand-in for DevExpress.Xpf.Grid (not served by any package registry): how a grid view draws its
// rows, in the plain WPF DataGrid of its template (Themes/Generic.xaml): a column per grid column,
// the rows of ItemsSource (those the search box matches), a tree list's nodes as indented rows with
// an expand toggle, and the focused, current and selected rows kept in step with the grid control
// both ways.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataViewBase
    {
        DataGrid rows;
        bool syncing;

        static DataViewBase() => DefaultStyleKeyProperty.OverrideMetadata(typeof(DataViewBase), new FrameworkPropertyMetadata(typeof(DataViewBase)));

        protected DataViewBase()
        {
            SearchControl = new DevExpress.Xpf.Editors.SearchControl { Visibility = Visibility.Collapsed, Margin = new Thickness(2) };
            SearchControl.TextChanged += (s, e) => ShowRows();
        }

        // The rows grid marks the clicks on its rows handled; the view's own mouse events still reach
        // their handlers, as on the real view.
        public new event MouseButtonEventHandler MouseDown { add => AddHandler(MouseDownEvent, value, true); remove => RemoveHandler(MouseDownEvent, value); }
        public new event MouseButtonEventHandler MouseLeftButtonDown { add => AddHandler(MouseLeftButtonDownEvent, value, true); remove => RemoveHandler(MouseLeftButtonDownEvent, value); }
        public new event MouseButtonEventHandler MouseRightButtonDown { add => AddHandler(MouseRightButtonDownEvent, value, true); remove => RemoveHandler(MouseRightButtonDownEvent, value); }
        public new event MouseButtonEventHandler MouseRightButtonUp { add => AddHandler(MouseRightButtonUpEvent, value, true); remove => RemoveHandler(MouseRightButtonUpEvent, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            rows = GetTemplateChild("PART_Rows") as DataGrid;
            if (rows == null) return;
            rows.AutoGenerateColumns = false;
            rows.CanUserAddRows = rows.CanUserDeleteRows = false;
            rows.SelectionUnit = DataGridSelectionUnit.FullRow;
            rows.SetBinding(DataGrid.IsReadOnlyProperty, new Binding(nameof(AllowEditing)) { Source = this, Converter = new Negation() });
            // ShowColumnHeaders, ShowIndicator, ShowHorizontalLines, ShowVerticalLines and
            // VerticalScrollbarVisibility are read only here, when the template is applied, so
            // changing them afterwards leaves the rows grid as it was in this stub, unlike
            // DevExpress, where these view properties take effect whenever they change.
            rows.HeadersVisibility = (ShowColumnHeaders ? DataGridHeadersVisibility.Column : 0) | (ShowIndicator ? DataGridHeadersVisibility.Row : 0);
            rows.GridLinesVisibility = ShowHorizontalLines
                ? ShowVerticalLines ? DataGridGridLinesVisibility.All : DataGridGridLinesVisibility.Horizontal
                : ShowVerticalLines ? DataGridGridLinesVisibility.Vertical : DataGridGridLinesVisibility.None;
            rows.VerticalScrollBarVisibility = VerticalScrollbarVisibility;
            rows.SelectionChanged += OnRowsSelectionChanged;
            rows.MouseDoubleClick += OnRowsDoubleClick;
            rows.BeginningEdit += (s, e) => e.Cancel |= (e.Column is DataGridBoundColumn || e.Column is DataGridComboBoxColumn) && !CanEdit(e.Row.Item, e.Column.SortMemberPath);
            Configure(rows);
            ShowColumns();
            ShowRows();
        }

        /// <summary>Ctrl+F opens the search box, unless the view never shows one.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key != Key.F || Keyboard.Modifiers != ModifierKeys.Control || ShowSearchPanelMode == ShowSearchPanelMode.Never) return;
            ShowSearchPanel(true);
            e.Handled = true;
        }

        internal virtual void Configure(DataGrid grid) { }

        /// <summary>The path from a shown item to its row's fields.</summary>
        internal virtual string RowPath => string.Empty;

        /// <summary>The columns before the grid columns (the tree list's node column).</summary>
        internal virtual IEnumerable<DataGridColumn> LeadingColumns() => Enumerable.Empty<DataGridColumn>();

        internal virtual bool AutoColumns => false;

        /// <summary>The items the rows grid shows: the rows, or the tree list's nodes.</summary>
        internal virtual IEnumerable ItemsToShow() => null;

        /// <summary>The row a shown item stands for.</summary>
        internal virtual object RowOf(object item) => item;

        /// <summary>The shown item that stands for <paramref name="row"/> (a tree list may <paramref name="reveal"/> a hidden one).</summary>
        internal virtual object ItemOf(object row, bool reveal) => row;

        /// <summary>The items the rows grid shows now.</summary>
        internal IEnumerable ShownItems { get => rows?.ItemsSource; set { if (rows != null) rows.ItemsSource = value; } }

        internal virtual GridViewHitInfoBase HitInfo(int rowHandle) => new TableViewHitInfo { RowHandle = rowHandle };

        /// <summary>
        /// The handle is the row's index in ItemsSource, or in Rows when ItemsSource is not an
        /// IList, so it ignores sorting and the search filter in this stub; in DevExpress a row
        /// handle follows the view's row order, and the index in the source is a separate list
        /// source index.
        /// </summary>
        internal virtual int HandleOf(object item)
        {
            var row = RowOf(item);
            int index = row == null || DataControl == null ? -1 : DataControl.ItemsSource is IList list ? list.IndexOf(row) : DataControl.Rows.IndexOf(row);
            return index < 0 ? DataControlBase.InvalidRowHandle : index;
        }

        internal void ShowColumns()
        {
            if (rows == null || DataControl == null) return;
            rows.SelectionMode = DataControl.SelectionMode == MultiSelectMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            rows.AutoGenerateColumns = false;
            rows.Columns.Clear();
            foreach (var column in LeadingColumns()) rows.Columns.Add(column);
            foreach (var column in DataControl.ShownColumns) rows.Columns.Add(ColumnFor(column));
            rows.AutoGenerateColumns = AutoColumns;
        }

        internal void ShowRows()
        {
            if (rows == null || DataControl == null) return;
            if (rows.ItemsSource is IEditableCollectionView editing && (editing.IsEditingItem || editing.IsAddingNew)) rows.CommitEdit(DataGridEditingUnit.Row, true);
            syncing = true;
            try { rows.ItemsSource = ItemsToShow(); }
            finally { syncing = false; }
            ShowCurrent(DataControl.CurrentItem ?? DataControl.SelectedItem, false);
        }

        /// <summary>Selects and shows the row of <paramref name="row"/>, as the grid control or the focused row handle says.</summary>
        internal void ShowCurrent(object row, bool reveal = true)
        {
            if (rows == null || syncing) return;
            syncing = true;
            try
            {
                var item = ItemOf(row, reveal);
                rows.SelectedItem = item;
                if (item != null) rows.ScrollIntoView(item);
            }
            finally { syncing = false; }
        }

        void OnRowsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (syncing || DataControl == null || e.OriginalSource != rows) return;
            syncing = true;
            try
            {
                var selected = DataControl.SelectedItems;
                if (selected != null && !selected.IsReadOnly && !selected.IsFixedSize)
                {
                    selected.Clear();
                    foreach (var item in rows.SelectedItems) selected.Add(RowOf(item));
                }
                var row = RowOf(rows.SelectedItem);
                DataControl.SetCurrentValue(DataControlBase.CurrentItemProperty, row);
                DataControl.SetCurrentValue(DataControlBase.SelectedItemProperty, row);
                SetCurrentValue(FocusedRowHandleProperty, rows.SelectedItem == null ? DataControlBase.InvalidRowHandle : HandleOf(rows.SelectedItem));
            }
            finally { syncing = false; }
            DataControl.OnRowsSelected();
        }

        void OnRowsDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var row = RowElementOf(e.OriginalSource as DependencyObject);
            if (row != null) RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs { HitInfo = HitInfo(HandleOf(row.Item)) });
        }

        /// <summary>Whether the field at <paramref name="path"/> of the item's row can be written.</summary>
        static bool CanEdit(object item, string path)
        {
            if (string.IsNullOrEmpty(path) || item == null) return false;
            var names = path.Split('.');
            for (int i = 0; i < names.Length - 1 && item != null; i++) item = TypeDescriptor.GetProperties(item)[names[i]]?.GetValue(item);
            var field = item == null ? null : TypeDescriptor.GetProperties(item)[names[names.Length - 1]];
            return field != null && !field.IsReadOnly;
        }

        /// <summary>The data grid column of a grid column; a field the first row cannot write is bound one way.</summary>
        DataGridColumn ColumnFor(ColumnBase c)
        {
            string path = string.IsNullOrEmpty(c.FieldName) ? null : RowPath + c.FieldName;
            var first = (DataControl.ItemsSource as IEnumerable)?.Cast<object>().FirstOrDefault();
            bool readOnly = c.ReadOnly || c.AllowEditing == DefaultBoolean.False || (first != null && !CanEdit(first, c.FieldName));
            DataGridColumn column;
            if (c.CellTemplate != null)
            {
                var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
                presenter.SetValue(ContentPresenter.ContentTemplateProperty, c.CellTemplate);
                var data = new MultiBinding { Converter = new CellDataConverter(this, c, path != null) };
                data.Bindings.Add(new Binding());
                data.Bindings.Add(path == null ? new Binding() : new Binding(path));
                presenter.SetBinding(ContentPresenter.ContentProperty, data);
                column = new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = presenter } };
            }
            else
            {
                // An unbound cell is bound one way, so an edit to it is dropped in this stub,
                // unlike DevExpress, which hands the edited value to CustomUnboundColumnData with
                // IsSetData set.
                var value = c.UnboundType != UnboundColumnType.Bound && DataControl is GridControl grid
                    ? new Binding { Converter = new UnboundConverter(this, grid, c), Mode = BindingMode.OneWay }
                    : path == null ? null : new Binding(path) { Mode = readOnly ? BindingMode.OneWay : BindingMode.Default };
                switch (c.EditSettings)
                {
                    case CheckEditSettings _:
                        column = new DataGridCheckBoxColumn { Binding = value };
                        break;
                    case ComboBoxEditSettings combo:
                        var box = new DataGridComboBoxColumn { DisplayMemberPath = combo.DisplayMember, SelectedValuePath = combo.ValueMember };
                        if (string.IsNullOrEmpty(combo.ValueMember)) box.SelectedItemBinding = value; else box.SelectedValueBinding = value;
                        BindingOperations.SetBinding(box, DataGridComboBoxColumn.ItemsSourceProperty, new Binding(nameof(ComboBoxEditSettings.ItemsSource)) { Source = combo });
                        column = box;
                        break;
                    default:
                        column = new DataGridTextColumn { Binding = value };
                        break;
                }
            }
            column.SortMemberPath = path;
            column.CanUserSort = c.AllowSorting != DefaultBoolean.False;
            column.IsReadOnly = readOnly;
            BindingOperations.SetBinding(column, DataGridColumn.HeaderProperty, new Binding(nameof(ColumnBase.Header)) { Source = c, TargetNullValue = c.FieldName });
            if (c.HeaderTemplate != null) column.HeaderTemplate = c.HeaderTemplate;
            BindingOperations.SetBinding(column, DataGridColumn.VisibilityProperty, new Binding(nameof(ColumnBase.Visible)) { Source = c, Converter = new BooleanToVisibilityConverter() });
            column.Width = c.Width.UnitType == GridColumnUnitType.Star ? new DataGridLength(c.Width.Value, DataGridLengthUnitType.Star)
                : c.Width.UnitType == GridColumnUnitType.Pixel && !double.IsNaN(c.Width.Value) ? new DataGridLength(c.Width.Value) : DataGridLength.Auto;
            if (c.MinWidth > 0) column.MinWidth = c.MinWidth;
            if (!double.IsInfinity(c.MaxWidth)) column.MaxWidth = c.MaxWidth;
            return column;
        }

        /// <summary>Whether a row's shown fields contain the search text.</summary>
        internal bool Matches(object row)
        {
            var text = SearchControl?.SearchText;
            if (string.IsNullOrEmpty(text)) return true;
            if (row == null || DataControl == null) return false;
            var fields = TypeDescriptor.GetProperties(row);
            return DataControl.ShownColumns.Any(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)
                && (Convert.ToString(fields[c.FieldName]?.GetValue(row)) ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        DataGridRow RowElementOf(DependencyObject d)
        {
            while (d != null && d != this && !(d is DataGridRow))
                d = d is Visual || d is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            return d as DataGridRow;
        }

        public int GetRowHandleByMouseEventArgs(MouseEventArgs e) => GetRowHandleByTreeElement(e.OriginalSource as DependencyObject);
        public FrameworkElement GetRowElementByMouseEventArgs(MouseEventArgs e) => RowElementOf(e.OriginalSource as DependencyObject);

        public int GetRowHandleByTreeElement(DependencyObject element)
        {
            var row = RowElementOf(element);
            return row == null ? DataControlBase.InvalidRowHandle : HandleOf(row.Item);
        }

        public FrameworkElement GetRowElementByTreeElement(DependencyObject element) => RowElementOf(element);

        /// <summary>Scrolls to a row given as a row handle, a tree node or the row itself.</summary>
        public void ScrollIntoView(object rowOrHandle)
        {
            var row = rowOrHandle is int handle ? DataControl?.GetRow(handle) : rowOrHandle is TreeListNode node ? node.Content : rowOrHandle;
            var item = rows == null ? null : ItemOf(row, true);
            if (item != null) rows.ScrollIntoView(item);
        }

        /// <summary>The tree node of the selected row.</summary>
        internal TreeListNode CurrentNode => rows?.SelectedItem as TreeListNode;

        sealed class Negation : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
        }

        /// <summary>A cell template's data: the row, the column and the field's value.</summary>
        sealed class CellDataConverter : IMultiValueConverter
        {
            readonly DataViewBase view;
            readonly ColumnBase column;
            readonly bool bound;

            public CellDataConverter(DataViewBase view, ColumnBase column, bool bound) { this.view = view; this.column = column; this.bound = bound; }

            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                var row = view.RowOf(values[0]);
                var value = column.UnboundType != UnboundColumnType.Bound && view.DataControl is GridControl grid ? grid.UnboundValue(column, row)
                    : bound && values[1] != DependencyProperty.UnsetValue ? values[1] : null;
                var rowData = new RowData { Row = row, Level = (values[0] as TreeListNode)?.Level ?? 0, RowHandle = view.HandleOf(values[0]) };
                return new EditGridCellData { RowData = rowData, Column = column, Value = value, WritesBack = true };
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
        }

        /// <summary>An unbound column's value, from the grid's CustomUnboundColumnData handlers.</summary>
        sealed class UnboundConverter : IValueConverter
        {
            readonly DataViewBase view;
            readonly GridControl grid;
            readonly ColumnBase column;

            public UnboundConverter(DataViewBase view, GridControl grid, ColumnBase column) { this.view = view; this.grid = grid; this.column = column; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => grid.UnboundValue(column, view.RowOf(value));
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
        }
    }

    public partial class TableView
    {
        CollectionViewSource rowsView;

        internal override bool AutoColumns => DataControl != null && DataControl.AutoGenerateColumns != AutoGenerateColumnsMode.None && !DataControl.ShownColumns.Any();

        /// <summary>Adding and deleting rows as the view allows; a committed row edit runs ValidateRow first.</summary>
        internal override void Configure(DataGrid grid)
        {
            // CanUserAddRows and CanUserDeleteRows are copied once, when the template is applied,
            // so later changes to them do not reach the rows grid in this stub, unlike DevExpress,
            // where changing them takes effect at once.
            grid.CanUserAddRows = CanUserAddRows;
            grid.CanUserDeleteRows = CanUserDeleteRows;
            grid.RowEditEnding += (s, e) =>
            {
                if (e.EditAction != DataGridEditAction.Commit || ValidateRow == null) return;
                var args = new GridRowValidationEventArgs { Row = e.Row.Item, RowHandle = HandleOf(e.Row.Item) };
                ValidateRow(this, args);
                if (args.IsValid) return;
                e.Cancel = true;
                InvalidRowException?.Invoke(this, new InvalidRowExceptionEventArgs { RowHandle = args.RowHandle, ErrorText = Convert.ToString(args.ErrorContent) });
            };
        }

        /// <summary>The rows through a view of their own, filtered by the search box.</summary>
        internal override IEnumerable ItemsToShow()
        {
            if (!(DataControl?.ItemsSource is IEnumerable source)) { rowsView = null; return null; }
            if (rowsView?.Source != source) rowsView = new CollectionViewSource { Source = source };
            var view = rowsView.View;
            if (view.CanFilter) view.Filter = string.IsNullOrEmpty(SearchControl?.SearchText) ? null : Matches;
            return view;
        }
    }

    public partial class TreeListView
    {
        IEnumerable watched;
        bool rebuildPending;

        internal override string RowPath => nameof(TreeListNode.Content) + ".";
        internal override object RowOf(object item) => item is TreeListNode node ? node.Content : item;
        internal override int HandleOf(object item) => item is TreeListNode node ? node.RowHandle : base.HandleOf(item);
        internal override GridViewHitInfoBase HitInfo(int rowHandle) => new TreeListViewHitInfo { RowHandle = rowHandle };

        /// <summary>The shown nodes, depth first: a node's children follow it while it is expanded (all of them
        /// while searching); a node shows when it or a child matches the search and no CustomNodeFilter hides it.</summary>
        internal override IEnumerable ItemsToShow()
        {
            Watch(DataControl?.ItemsSource as IEnumerable);
            var searching = !string.IsNullOrEmpty(SearchControl?.SearchText);
            var shown = new List<TreeListNode>();
            void Add(TreeListNode node)
            {
                if (!Shown(node)) return;
                shown.Add(node);
                if (node.IsExpanded || searching) foreach (var child in node.Nodes) Add(child);
            }
            foreach (var node in Nodes) Add(node);
            return shown;
        }

        bool Shown(TreeListNode node)
        {
            var filter = new TreeList.TreeListNodeFilterEventArgs(node) { Visible = true };
            CustomNodeFilter?.Invoke(this, filter);
            if (filter.Handled && !filter.Visible) return false;
            return Matches(node.Content) || node.Nodes.Any(Shown);
        }

        /// <summary>Redraws the nodes once after the rows' collection changes.</summary>
        void Watch(IEnumerable source)
        {
            if (ReferenceEquals(source, watched)) return;
            if (watched is INotifyCollectionChanged old) CollectionChangedEventManager.RemoveHandler(old, OnRowsChanged);
            watched = source;
            if (source is INotifyCollectionChanged changing) CollectionChangedEventManager.AddHandler(changing, OnRowsChanged);
        }

        void OnRowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (rebuildPending) return;
            rebuildPending = true;
            Dispatcher.BeginInvoke(new Action(() => { rebuildPending = false; ShowRows(); }));
        }

        /// <summary>The node of <paramref name="row"/> among the shown ones, its parents expanded first when it is hidden.</summary>
        internal override object ItemOf(object row, bool reveal)
        {
            if (row == null || !(ShownItems is List<TreeListNode> shown)) return null;
            var node = shown.FirstOrDefault(n => ReferenceEquals(n.Content, row));
            if (node != null || !reveal || !nodeOf.TryGetValue(row, out node)) return node;
            for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode) parent.IsExpanded = true;
            ShownItems = ItemsToShow();
            return ((List<TreeListNode>)ShownItems).Contains(node) ? node : null;
        }

        /// <summary>The node column: indented by level, with the expand toggle, the check box when the view shows
        /// them, and the row itself when the tree list has no columns.</summary>
        internal override IEnumerable<DataGridColumn> LeadingColumns()
        {
            var cell = new FrameworkElementFactory(typeof(StackPanel));
            cell.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            cell.SetBinding(MarginProperty, new Binding(nameof(TreeListNode.Level)) { Converter = new IndentConverter() });
            var toggle = new FrameworkElementFactory(typeof(ToggleButton));
            toggle.SetValue(ContentControl.ContentProperty, "+");
            toggle.SetValue(WidthProperty, 16d);
            toggle.SetValue(FocusableProperty, false);
            toggle.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(TreeListNode.IsExpanded)) { Mode = BindingMode.OneWay });
            toggle.SetBinding(VisibilityProperty, new Binding(nameof(TreeListNode.HasChildren)) { Converter = new DevExpress.Mvvm.UI.BooleanToVisibilityConverter { HiddenInsteadOfCollapsed = true } });
            toggle.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnToggleNode));
            cell.AppendChild(toggle);
            if (ShowCheckboxes)
            {
                var check = new FrameworkElementFactory(typeof(CheckBox));
                var path = string.IsNullOrEmpty(CheckBoxFieldName) ? nameof(TreeListNode.IsChecked) : RowPath + CheckBoxFieldName;
                check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                check.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnCheckNode));
                cell.AppendChild(check);
            }
            if (DataControl == null || !DataControl.ShownColumns.Any())
            {
                var content = new FrameworkElementFactory(typeof(ContentPresenter));
                content.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(TreeListNode.Content)));
                cell.AppendChild(content);
            }
            yield return new DataGridTemplateColumn { CellTemplate = new DataTemplate { VisualTree = cell }, IsReadOnly = true };
        }

        void OnToggleNode(object sender, RoutedEventArgs e)
        {
            if (!((sender as FrameworkElement)?.DataContext is TreeListNode node)) return;
            node.IsExpanded = !node.IsExpanded;
            if (node.IsExpanded) NodeExpanded?.Invoke(this, new TreeList.TreeListNodeEventArgs(node));
            NodeChanged?.Invoke(this, new TreeList.TreeListNodeChangedEventArgs(node, node.IsExpanded ? DevExpress.Data.TreeList.NodeChangeType.Expand : DevExpress.Data.TreeList.NodeChangeType.Collapse));
            e.Handled = true;
            Dispatcher.BeginInvoke(new Action(ShowRows));
        }

        void OnCheckNode(object sender, RoutedEventArgs e)
        {
            if (!((sender as FrameworkElement)?.DataContext is TreeListNode node)) return;
            if (!string.IsNullOrEmpty(CheckBoxFieldName)) node.IsChecked = (sender as CheckBox)?.IsChecked;
            NodeCheckStateChanged?.Invoke(this, new TreeList.TreeListNodeEventArgs(node));
            NodeChanged?.Invoke(this, new TreeList.TreeListNodeChangedEventArgs(node, DevExpress.Data.TreeList.NodeChangeType.CheckBox));
        }

        sealed class IndentConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => new Thickness((value is int level ? level : 0) * 16, 0, 0, 0);
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
        }
    }
}
