/*
 * Lets the user pick a location from a tree list bound to the finder data set's location table,
 * storing the chosen Uid in SelectedLocationId for the caller to read after the dialog closes with
 * DialogResult true. The constructor looks up the element being placed in the installation,
 * focuses and expands the given row, then sets the OK button from IsButtonConfirmEnabled. Every
 * change of current item updates SelectedLocationId and repeats that check. Typing in the search
 * box expands all nodes, filters on name or family and focuses the first visible node. A row
 * double-click confirms whatever the OK button's state.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Interaction logic for LocationFinderWindowTreeList.xaml
    /// </summary>
    public partial class LocationFinderWindowTreeList
    {
        CriteriaOperator filter;

        /// <summary>
        /// Gets or sets the Current element to edit.
        /// </summary>
        private IElement CurrentElementToEdit { get; set; }
       
        /// <summary>
        /// Gets the current installation.
        /// </summary>
        /// <value>The current installation.</value>
        private Installation CurrentInstallation
        {
            // Read through Installation.GetInstance on every access rather than kept in a field,
            // so lookups use whatever instance that call returns at the time.
            get { return Installation.GetInstance(); }
        }

        public LocationFinderWindowTreeList(DsFinder dsFinder, int currentLocationId, int selectedRowIndex, int focusedObjectId)
            : base()
        {
            InitializeComponent();

            // The element resolved from the focused object id decides which location families
            // IsButtonConfirmEnabled accepts.
            this.CurrentElementToEdit = CurrentInstallation[focusedObjectId];
            this.SelectedLocationId = currentLocationId;
            this.DataSetFinder = dsFinder;

            this.treeViewLocations.ItemsSource = this.DataSetFinder.TLocation;
            // The same selectedRowIndex serves both as the focused row handle and as the node to
            // expand.
            this.treeViewLocations.View.FocusedRowHandle = selectedRowIndex;
            this.treeViewLocations.View.ExpandNode(selectedRowIndex);
            LocalizeComponent();

            // Must run after SelectedLocationId is assigned above, because the check looks that id
            // up in the installation.
            this.btnOk.IsEnabled = IsButtonConfirmEnabled();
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


        #region Button Events

        void OnCancelClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        void OnConfirmClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #endregion Button Events

        #region Treelist Events

        private void treeViewLocations_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            DataRowView newItem = e.NewItem as DataRowView;
            if (newItem == null)
            {
                return;
            }

            DsFinder.TLocationRow location = newItem.Row as DsFinder.TLocationRow;
            if (location == null)
            {
                return;
            }

            // Rows that are not TLocationRow return early, leaving both the selected id and the OK
            // button state unchanged.
            this.SelectedLocationId = location.Uid;

            this.btnOk.IsEnabled = IsButtonConfirmEnabled();
        }

        /// <summary>
        /// Confirms without consulting IsButtonConfirmEnabled, so a location the OK button would
        /// reject can still be returned.
        /// </summary>
        private void treeListView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        #endregion Treelist Events

        #region FindName TextBox events

        private void tbFindname_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbFindname.Text))
            {
                // Expanding first lets the visible-index loop below reach matching nodes that sit
                // under collapsed parents.
                treeViewLocations.View.ExpandAllNodes();               
                // A row passes when either LocationName or LocationFamily contains the typed text.
                filter = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), new OperandValue(tbFindname.Text)) |
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationFamily"), new OperandValue(tbFindname.Text));

                this.treeViewLocations.FilterCriteria = filter;

                try
                {
                    // Focuses the first visible node and stops there.
                    for (int index = 0; index < treeViewLocations.VisibleRowCount; index++)
                    {
                        var result = treeViewLocations.View.GetNodeByVisibleIndex(index);
                        if (result != null)
                        {
                            treeViewLocations.View.FocusedRowHandle = result.RowHandle;
                            break;
                        }
                    }
                }
                catch { }
            }
            else
            {
                // Clearing the text removes the filter; focus and node expansion are left as they
                // were.
                this.treeViewLocations.FilterCriteria = null;
            }
        }

        #endregion FindName TextBox events

        /// <summary>
        /// Decides whether the selected location may hold CurrentElementToEdit. For example, a
        /// module whose part number is an LLP module is accepted only on a Line location. Other
        /// modules, locations and functions are accepted on any family except Line and Lane.
        /// </summary>
        private bool IsButtonConfirmEnabled()
        {
            // An id that resolves to nothing or to a non-location element disables OK.
            ILocation selectedLocation = this.CurrentInstallation[this.SelectedLocationId] as ILocation;

            if (selectedLocation == null)
            {
                return false;
            }

            // Modules are tested first, so an element that is also an ILocation or IFunction
            // follows the module rules.
            if (this.CurrentElementToEdit is IModule)
            {
                var module = this.CurrentElementToEdit as IModule;

                if(module.PartNumber.IsLlpModule())
                {
                    return selectedLocation.Family == ElementFamilies.Location__Line;
                }

                return selectedLocation.Family != ElementFamilies.Location__Line && selectedLocation.Family != ElementFamilies.Location__Lane;
            }

            if (this.CurrentElementToEdit is ILocation)
            { 
                return selectedLocation.Family != ElementFamilies.Location__Line && selectedLocation.Family != ElementFamilies.Location__Lane;
            }

            if (this.CurrentElementToEdit is IFunction)
            {
                return selectedLocation.Family != ElementFamilies.Location__Line && selectedLocation.Family != ElementFamilies.Location__Lane;
            }
            // Any other element kind, including a null CurrentElementToEdit, disables OK.
            return false;
        }
    }
}
