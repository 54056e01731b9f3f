/*
 * Code-behind for a modal DevExpress window that lists installation candidate modules in a grid,
 * filters the rows, remembers the focused row in SelectedRow and reports the user's choice through
 * DialogResult. Two routes write the grid's FilterCriteria: property changes on a
 * FinderMatchingModulesViewModel pass through UpdateFilterCriteria to GetFilter, and typing in
 * tbFindname builds a Like filter on LocationName. Whichever route runs last replaces the other's
 * criteria. Confirm, double-click and cancel all close the window. On load the caption buttons are
 * made invisible and unclickable.
 */
namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.Core.Native;
    using DevExpress.Xpf.Grid;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using FENTATIA.Model.Helpers;

    //// ReSharper disable RedundantNameQualifier
    //// ReSharper disable RedundantUsingDirective
    //// ReSharper disable InconsistentlySynchronizedField
    //// ReSharper disable RedundantEmptyObjectOrCollectionInitializer
    //// ReSharper disable ObjectCreationAsStatement
    //// ReSharper disable ArrangeThisQualifier
    //// ReSharper disable SuggestUseVarKeywordEvident
    //// ReSharper disable ConvertToAutoProperty
    //// ReSharper disable RedundantBoolCompare
    //// ReSharper disable RedundantStringFormatCall
    //// ReSharper disable AccessToModifiedClosure
    //// ReSharper disable JoinNullCheckWithUsage

    using FENTATIA.Model.Interfaces;

    /// <summary>
    /// Interaction logic for FinderMatchingModulesWindow.xaml
    /// </summary>
    public partial class FinderMatchingModulesWindow
    {
        /// <summary>
        /// Context passed in by the opener, kept for the lifetime of the window.
        /// </summary>
        private FilterTaskFullViewModel ftfvm;
        private UserMatchingActivityViewModel CurrentViewModel;
        private DiscoveredItemViewModel CurrentSelectedRow;

        public FinderMatchingModulesWindow(FilterTaskFullViewModel ftfvm, UserMatchingActivityViewModel CurrentViewModel, DiscoveredItemViewModel CurrentSelectedRow)
        {
            InitializeComponent();
            this.ftfvm = ftfvm;
            this.CurrentViewModel = CurrentViewModel;
            this.CurrentSelectedRow = CurrentSelectedRow;
            // The view model is created here, and its PropertyChanged is routed to
            // fmmvm_PropertyChanged, which rebuilds the grid filter from its FilterText.
            FinderMatchingModulesViewModel fmmvm = new FinderMatchingModulesViewModel();
            fmmvm.PropertyChanged += fmmvm_PropertyChanged;
        }

        /// <summary>
        /// Resolves the installation singleton on every access instead of caching it.
        /// </summary>
        internal FENTATIA.Model.Installation.Installation Installation { get { return FENTATIA.Model.Installation.Installation.GetInstance(); } }

        private void fmmvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is cast to the view model, so GetFilter reads FilterText from whichever
            // instance raised the event.
            UpdateFilterCriteria(gridMatchingModulesList, sender as FinderMatchingModulesViewModel);
        }

        /// <summary>
        /// The filter is recomputed from scratch on each call and replaces whatever criteria the
        /// grid held before, including a filter set from tbFindname.
        /// </summary>
        private void UpdateFilterCriteria(GridControl gridMatchingModulesList, FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
            gridMatchingModulesList.FilterCriteria = GetFilter(finderMatchingModulesViewModel);
        }

        /// <summary>
        /// Returns null (no filtering), the category criteria, the text criteria, or both joined
        /// with And, depending on which of the two flags is set.
        /// </summary>
        private static CriteriaOperator GetFilter(FinderMatchingModulesViewModel finderMatchingModulesViewModel)
        {
            BinaryOperator categoryOfInterest = null;
            bool hasCategory = false;

            bool canFilter = false;
            CriteriaOperator filterTextCriteria = null;
            if(!string.IsNullOrEmpty(finderMatchingModulesViewModel.FilterText))
            {
                // The | operator on CriteriaOperator joins the five Contains checks with Or. With
                // FilterText "12", a row is shown if Sin, PartNumber, Name, NetworkName or
                // LocationName contains "12". The property names must match the bound row
                // properties of InstallationCandidateViewModel.
                filterTextCriteria = new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("Sin"), new OperandValue(finderMatchingModulesViewModel.FilterText) })
                               |
                               new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("PartNumber"), new OperandValue(finderMatchingModulesViewModel.FilterText) })
                               |
                               new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("Name"), new OperandValue(finderMatchingModulesViewModel.FilterText) })
                               |
                               new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("NetworkName"), new OperandValue(finderMatchingModulesViewModel.FilterText), })
                               |
                               new FunctionOperator(FunctionOperatorType.Contains, new CriteriaOperator[] { new OperandProperty("LocationName"), new OperandValue(finderMatchingModulesViewModel.FilterText), });
                canFilter = true;
            }

            CriteriaOperator result = null;
            // The four branches cover every combination of the two flags, so result is assigned
            // exactly once.
            if(!canFilter && !hasCategory)
            {
                result = null;
            }
            else if(!canFilter && hasCategory)
            {
                result = categoryOfInterest;
            }
            else if(canFilter && !hasCategory)
            {
                result = filterTextCriteria;
            }
            else if(canFilter && hasCategory)
            {
                result = categoryOfInterest & filterTextCriteria;
            }
            return result;
        }

        /// <summary>
        /// Null until a candidate row gains focus. It keeps the last candidate row, and the opener
        /// reads it after confirmation.
        /// </summary>
        public InstallationCandidateViewModel SelectedRow { get; private set; }

        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            var row = this.gridMatchingModulesList.GetFocusedRow() as InstallationCandidateViewModel;
            // When focus moves to something that is not a candidate row, such as a group row or no
            // row, the previous selection is kept rather than cleared.
            if (row == null)
            {
                return;
            }

            SelectedRow = row;
        }

        private void grid_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.GridColumnDataEventArgs e)
        {
        }

        private void gridCtrlSignal_CustomColumnGroup(object sender, DevExpress.Xpf.Grid.CustomColumnSortEventArgs e)
        {
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false makes ShowDialog return false to the opener.
            this.DialogResult = false;
            this.Close();
        }

        private void OnConfirmClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        /// <summary>
        /// Holds the most recent Like criteria built from tbFindname.
        /// </summary>
        CriteriaOperator filter;
        private void tbFindname_TextChanged(object sender, TextChangedEventArgs e)
        {

            if (!string.IsNullOrEmpty(tbFindname.Text))
            {
                // The text is wrapped in % wildcards, so typing "Hall" becomes "%Hall%" and
                // matches any LocationName containing it anywhere.
                string finder = "%" + tbFindname.Text + "%";
                filter = new FunctionOperator("Like", new CriteriaOperator[]{
                    new OperandProperty("LocationName"),
                    new OperandValue(finder),
                });

                // This replaces the whole grid filter, including any text criteria produced by
                // GetFilter.
                this.gridMatchingModulesList.FilterCriteria = filter;

            }
            else
            {
                // An empty box removes all filtering, not only the location filter.
                this.gridMatchingModulesList.FilterCriteria = null;
            }
        }

        private void viewMatchingModulesList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click confirms in the same way as the confirm button, returning whatever
            // SelectedRow currently holds.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// The caption buttons are looked up by their DXWindow part names once the window has
        /// loaded. Zero opacity together with disabled hit testing hides them but leaves them in
        /// the layout.
        /// </summary>
        private void windowsMatchingModules_Loaded(object sender, RoutedEventArgs e)
        {
            //CloseButton
            Button closeButton = LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.CloseButton.ToString()) as Button;
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;

            //MinimizeButton
            Button maximazeButton = LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.MinimizeButton.ToString()) as Button;
            maximazeButton.IsHitTestVisible = false;
            maximazeButton.Opacity = 0;

            //NormalizeButton
            Button minimazeButton = LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.NormalizeButton.ToString()) as Button;
            minimazeButton.IsHitTestVisible = false;
            minimazeButton.Opacity = 0;

            //MinimizeButton
            Button restoreButton = LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.MinimizeButton.ToString()) as Button;
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;

            //HelpButton
            Button helpButton = LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.HelpButton.ToString()) as Button;
            helpButton.IsHitTestVisible = false;
            helpButton.Opacity = 0;
        }
    }
}
