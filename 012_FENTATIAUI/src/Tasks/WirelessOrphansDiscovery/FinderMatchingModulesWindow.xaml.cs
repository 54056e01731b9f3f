/*
 * A modal picker for a candidate module, shown over a grid of InstallationCandidateViewModel rows.
 * The constructor stores the caller's view models and the selected discovered row, then creates a
 * FinderMatchingModulesViewModel whose property changes feed GetFilter into the grid's
 * FilterCriteria. A name text box writes the same FilterCriteria with a location-only Like filter,
 * so whichever path runs last decides which rows are shown. Focus changes record the chosen row in
 * SelectedRow, which the caller reads once the dialog closes with DialogResult true.
 */
using System;
using System.Windows;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Logique d'interaction pour FinderMatchingModulesWindow.xaml
    /// </summary>
    public partial class FinderMatchingModulesWindow : DevExpress.Xpf.Core.DXWindow
    {
        /// <summary>
        /// Caller-supplied context kept for the window's lifetime; the readonly fields are assigned
        /// only in the constructor.
        /// </summary>
        readonly FilterTaskFullViewModel ftfvm;

        readonly UserMatchingActivityViewModel CurrentViewModel;

        readonly DiscoveredItemViewModel CurrentSelectedRow;

        /// <summary>
        /// Last location filter built by the text box handler.
        /// </summary>
        CriteriaOperator filter;

        /// <summary>
        /// FinderMatchingModulesWindow constructor
        /// </summary>
        /// <param name="ftfvm">filter task full view model</param>
        /// <param name="CurrentViewModel">current user matching activity view model</param>
        /// <param name="CurrentSelectedRow">current selected row in module list</param>
        public FinderMatchingModulesWindow(FilterTaskFullViewModel ftfvm, UserMatchingActivityViewModel CurrentViewModel, DiscoveredItemViewModel CurrentSelectedRow)
        {
            // InitializeComponent must run first so that named controls such as
            // gridMatchingModulesList exist before any handler can fire.
            InitializeComponent();
            this.ftfvm = ftfvm;
            this.CurrentViewModel = CurrentViewModel;
            this.CurrentSelectedRow = CurrentSelectedRow;
            FinderMatchingModulesViewModel fmmvm = new FinderMatchingModulesViewModel();
            // This local view model is referenced only by its own event subscription, so its
            // changes reach the grid only through fmmvm_PropertyChanged.
            fmmvm.PropertyChanged += fmmvm_PropertyChanged;
        }

        /// <summary>
        /// Installation getter
        /// </summary>
        internal Model.Installation.Installation Installation
        {
            // Returns the Installation singleton each time it is read.
            get { return Model.Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// Modules filters changement handler
        /// </summary>
        /// <param name="sender">finderMatchingModulesViewModel</param>
        /// <param name="e">event</param>
        private void fmmvm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change, whether FilterText or CkIsInError, rebuilds the whole filter
            // from the sender's current state.
            UpdateFilterCriteria(gridMatchingModulesList, sender as FinderMatchingModulesViewModel);
        }

        /// <summary>
        /// Update the filter criteria
        /// </summary>
        /// <param name="gridMatchingModulesList">grid module list</param>
        /// <param name="finderMatchingModulesViewModel">Finder matching module ViewModel</param>
        private void UpdateFilterCriteria(GridControl gridMatchingModulesList, FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
            // Assigning the criteria replaces any filter set earlier, including one from the name
            // text box.
            gridMatchingModulesList.FilterCriteria = GetFilter(finderMatchingModulesViewModel);
        }

        /// <summary>
        /// Getter of address filter
        /// </summary>
        /// <param name="finderMatchingModulesViewModel">modules finder viewmodel</param>
        /// <returns>filte criteria result</returns>
        static CriteriaOperator GetFilter(FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
            BinaryOperator models = null;
            bool IsModelsOpValid = false;
            CriteriaOperator Search = null;
            bool IsSearchOpValid = false;

            // The names Sin, PartNumber, Name, NetworkName and LocationName match
            // InstallationCandidateViewModel properties, so the test runs on displayed values.
            // PartNumber shows hyphens in place of underscores, so the text "AB_1" does not match
            // a part shown as "AB-1".
            if (!String.IsNullOrEmpty(finderMatchingModulesViewModel.FilterText))
            {
                Search =
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Sin"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumber"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("NetworkName"), new OperandValue(finderMatchingModulesViewModel.FilterText)) |
                    new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("LocationName"), new OperandValue(finderMatchingModulesViewModel.FilterText));

                IsSearchOpValid = true;
            }

            CriteriaOperator result = null;

            // Null, meaning no filter, is returned for empty text; otherwise the OR-ed Search
            // criteria is returned.
            if (IsModelsOpValid == false && IsSearchOpValid == false)
            {
                result = null; //there is no filter to apply
            }
            else if (IsModelsOpValid == true && IsSearchOpValid == false)
            {
                result = models;
            }
            else if (IsModelsOpValid == false && IsSearchOpValid == true)
            {
                result = Search;
            }
            else if (IsModelsOpValid == true && IsSearchOpValid == true)
            {
                result = models & Search;
            }

            return result;
        }

        /// <summary>
        /// Selected row getter
        /// </summary>
        public InstallationCandidateViewModel SelectedRow { get; private set; }

        /// <summary>
        /// Datagrid focus changed event handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            // Rows that are not InstallationCandidateViewModel yield null and are ignored below.
            InstallationCandidateViewModel vm = gridMatchingModulesList.GetFocusedRow() as InstallationCandidateViewModel;

            if (vm == null)
            {
                return;
            }

            SelectedRow = vm;
        }

        /// <summary>
        /// Datagrid custom colon date  handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void grid_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.GridColumnDataEventArgs e)
        {
        }

        /// <summary>
        /// Datagrid sort date handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void gridCtrlSignal_CustomColumnGroup(object sender, DevExpress.Xpf.Grid.CustomColumnSortEventArgs e)
        {
        }

        private void OnCancelClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Requires a ShowDialog launch. False makes the caller discard SelectedRow.
            this.DialogResult = false;
            this.Close();
        }

        private void OnConfirmClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Confirms with whatever row focus last recorded; SelectedRow is null if no valid row
            // was ever focused.
            this.DialogResult = true;
            this.Close();
        }

        // Text box changement event handler
        private void tbFindname_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // An empty box clears every grid filter, including one set through the view model.
            if (!string.IsNullOrEmpty(tbFindname.Text))
            {
                // The surrounding % wildcards turn the Like test into a substring match. The text
                // "Hall" becomes "%Hall%" and keeps any LocationName containing "Hall".
                string filterByLocation = "%" + tbFindname.Text + "%";
                filter =
                        new FunctionOperator(
                                "Like",
                                new OperandProperty("LocationName"),
                                new OperandValue(filterByLocation)
                            );

                // Overwrites the grid filter entirely, so a text search through GetFilter is
                // dropped.
                gridMatchingModulesList.FilterCriteria = filter;
            }
            else
            {
                // Null FilterCriteria shows all rows.
                gridMatchingModulesList.FilterCriteria = null;
            }
        }

        /// <summary>
        /// Grid mouse double click event handler
        /// </summary>
        /// <param name="sender">grid</param>
        /// <param name="e">event</param>
        private void viewMatchingModulesList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click accepts the focused row the same way Confirm does.
            this.DialogResult = true;
            this.Close();
        }
    }
}
