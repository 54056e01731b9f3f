using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Interaction logic for LocationFinderWindow.xaml
    /// </summary>
    public partial class LocationFinderWindow
    {
        CriteriaOperator filter;

        /// <summary>
        /// Unlike the tree version, this list applies no placement rules, so OK is always enabled.
        /// The focusedObjectID argument is not read here.
        /// </summary>
        public LocationFinderWindow(DsFinder dsFinder, int currentLocationId, int selectedRowIndex, int focusedObjectID)
            : base()
        {
            InitializeComponent();

            this.SelectedLocationId = currentLocationId;
            this.DataSetFinder = dsFinder;

            this.gridCtrlLocationList.ItemsSource = this.DataSetFinder.TLocation;
            this.gridCtrlLocationList.View.FocusedRowHandle = selectedRowIndex;
            // Rows are shown sorted by name, ascending.
            this.gridCtrlLocationList.Columns["LocationName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            this.windowsLocChange.Title = UILabels.ChangeLocation.Localize();
            this.btnOk.Content = CommonEntries.Button.Ok;
            this.btnCancel.Content = CommonEntries.Button.Cancel;
        }
        
        public DsFinder DataSetFinder { get; set; }

        public DsFinder.TLocationDataTable Locations
        {
            get
            {
                return this.DataSetFinder.TLocation;
            }
        }

        /// <summary>
        /// Gets or sets the location to set.
        /// </summary>
        /// <value>The location to set.</value>
        public int SelectedLocationId { get; set; }

        #region Grid, View and Columns Events

        /// <summary>
        /// Viewes the signals_ focused row handle changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs"/> instance containing the event data.</param>
        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // Reads the focused row from the grid rather than the event arguments. Rows that are
            // not location rows leave the selection unchanged.
            DataRowView selectedObject = this.gridCtrlLocationList.GetFocusedRow() as DataRowView;

            if (selectedObject == null)
            {
                return;
            }

            DsFinder.TLocationRow location = selectedObject.Row as DsFinder.TLocationRow;

            if (location == null)
            {
                return;
            }

            this.SelectedLocationId = location.Uid;
        }

        /// <summary>
        /// Handles the CustomUnboundColumnData event of the grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Xpf.Grid.GridColumnDataEventArgs"/> instance containing the event data.</param>
        private void grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
        }

        /// <summary>
        /// Handles the CustomColumnGroup event of the grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Xpf.Grid.CustomColumnSortEventArgs"/> instance containing the event data.</param>
        private void gridCtrlSignal_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
        }

        #endregion Grid, View and Columns Events

        #region Button Events

        void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        void OnConfirmClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #endregion Button Events

        /// <summary>
        /// A double click anywhere on the grid confirms with the current selection, even when it
        /// lands outside a row.
        /// </summary>
        private void gridCtrlLocationList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #region FindName TextBox events

        /// <summary>
        /// Shows only rows whose name or family contains the text. An empty search clears the
        /// filter.
        /// </summary>
        private void tbFindname_TextChanged(object sender, TextChangedEventArgs e)
        {            
            if (!string.IsNullOrEmpty(tbFindname.Text))
            {
                filter = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), new OperandValue(tbFindname.Text)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationFamily"), new OperandValue(tbFindname.Text));

                this.gridCtrlLocationList.FilterCriteria = filter;
            }
            else
            {
                this.gridCtrlLocationList.FilterCriteria = null;
            }
        }

        #endregion FindName TextBox events
    }
}
