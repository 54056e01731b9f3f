/*
 * Wizard page listing the wizard's modules in a grid, with a search box and a group-by-bus check
 * box both bound to a page-owned filter view model. On show, the grid gets the modules and an
 * initial filter. After that, every property change of the filter model resets the Bus grouping
 * and rebuilds the filter, and on hide that handler and the bindings are removed. Select all and
 * deselect all change only modules that are both selectable and visible.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.SccElementSelection
{
    /// <summary>
    /// Interaction logic for Step30_ModuleSelection.xaml
    /// </summary>
    public partial class Step30_ModuleSelection : WizardStepPage
    {
        /// <summary>
        /// The filter model is created once per page, so search text and grouping survive hiding
        /// the page and showing it again.
        /// </summary>
        public Step30_ModuleSelection(Localization.Keys.BaseKey uiStepName)
        {
            InitializeComponent();
            UIStepName = uiStepName;
            FilterViewModel = new FilterViewModuleViewModel();
        }

        private FilterViewModuleViewModel FilterViewModel { get; set; }

        protected override void OnBeforeShow()
        {
            ckIsGroupingBySubnetEnable.DataContext = FilterViewModel;
            tbFindname.DataContext = FilterViewModel;
            gridCtrlModule.ItemsSource = ViewModel.Modules;
            // The first filter is set here because the handler added next reacts only to later
            // changes.
            gridCtrlModule.FilterCriteria = GetFilter(FilterViewModel);

            FilterViewModel.PropertyChanged += FilterViewModel_PropertyChanged;
        }

        protected override void OnLocalizePage()
        {
            btnDeselectAll.Content = UILabels.DeselectAll.Localize();
            btnSelectAll.Content = UILabels.SelectAll.Localize();
        }

        protected override void OnBeforeHide()
        {
            FilterViewModel.PropertyChanged -= FilterViewModel_PropertyChanged;
            ckIsGroupingBySubnetEnable.DataContext = null;
            tbFindname.DataContext = null;
            gridCtrlModule.ItemsSource = null;
        }

        /// <summary>
        /// Any filter property change runs both steps: the Bus column is ungrouped, then grouped at
        /// level 0 only while IsGruppedBySubnet is true, and the filter is rebuilt.
        /// </summary>
        private void FilterViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            gridCtrlModule.Columns["Bus"].GroupIndex = -1;
            if (FilterViewModel.IsGruppedBySubnet)
            {
                gridCtrlModule.Columns["Bus"].GroupIndex = 0;
            }

            UpdateFilterCriteria(gridCtrlModule, sender as FilterViewModuleViewModel);
        }

        private static void UpdateFilterCriteria(GridControl grid, FilterViewModuleViewModel filter)
        {
            grid.FilterCriteria = GetFilter(filter);
        }

        private static CriteriaOperator GetFilter(FilterViewModuleViewModel vmodel)
        {
            CriteriaOperator criteriaOperator = null;
            CriteriaOperator subnetOperator = null;
            if (vmodel.IsGruppedBySubnet)
            {
                new BinaryOperator("IsSubmaster", false, BinaryOperatorType.Equal);
            }

            BinaryOperator criteriaOperatorFilter = new BinaryOperator("IsVisible", true, BinaryOperatorType.Equal);
            if (!String.IsNullOrEmpty(vmodel.FilterText))
            {
                criteriaOperator = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Name"), new OperandValue(vmodel.FilterText)) |
                                   new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("PartNumber"), new OperandValue(vmodel.FilterText)) |
                                   new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Location"), new OperandValue(vmodel.FilterText)) |
                                   new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Bus"), new OperandValue(vmodel.FilterText));
            }

            // Null operands drop out of the & combination, so with no search text the filter is
            // just IsVisible = true. With the text "AB", a row must also have "AB" in Name,
            // PartNumber, Location or Bus.
            return subnetOperator & criteriaOperator & criteriaOperatorFilter;
        }

        /// <summary>
        /// The as cast yields null if the wizard's view model is another type, and every use below
        /// then throws NullReferenceException.
        /// </summary>
        private SccElementSelectionViewModel ViewModel => IWizardViewModel as SccElementSelectionViewModel;

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var module in ViewModel.Modules)
            {
                if (module.IsSelectable && module.IsVisible)
                {
                    module.IsSelected = true;
                }
            }
        }

        private void btnDeselectAll_Click(object sender, RoutedEventArgs e)
        {
            foreach (var module in ViewModel.Modules)
            {
                if (module.IsSelectable && module.IsVisible)
                {
                    module.IsSelected = false;
                }
            }
        }

        private void tbFindname_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
        }
    }
}
