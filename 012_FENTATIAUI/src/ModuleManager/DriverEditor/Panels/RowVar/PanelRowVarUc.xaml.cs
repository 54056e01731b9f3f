/*
 * Code-behind for a variable row panel: the constructor builds the XAML and hands the row to the
 * PanelRowViewModel found in DataContext, which is also what GetViewModel returns through
 * IPanelRowUc. The mouse handlers each flip one collapsed flag of a layout group (min/max,
 * formula, limits, data conversion, swap, mapping, description) on the view model, and do nothing
 * unless DataContext is a PanelRowVarViewModel.
 */
using System.ComponentModel;
using System.Windows.Controls;
using FENTATIA.DataAccess;
using FENTATIA.Model.Common;
using FENTATIA.Model.ModbusDrivers;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar
{
    /// <summary>
    /// Interaction logic for PanelRowVarUc.xaml
    /// </summary>
    public partial class PanelRowVarUc : UserControl, IPanelRowUc
    {
        public PanelRowVarUc(DriverEditorRowBase vm)
        {
            InitializeComponent();

            // ViewModel is read from DataContext after InitializeComponent; if DataContext is not
            // a PanelRowViewModel by now, this call throws NullReferenceException.
            ViewModel.SetModuleManagerViewModel(vm);
        }

        public PanelRowViewModel GetViewModel()
        {
            return ViewModel;
        }

        private PanelRowViewModel ViewModel
        {
            get
            {
                // The as cast yields null instead of throwing when DataContext is unset or of
                // another type, so callers of GetViewModel must allow for null.
                return DataContext as PanelRowViewModel;
            }
        }

        // the event handler for clicking the layoutConrol Min and Max settings
        private void LayoutGroup_MouseLeftButtonDownMinMax(object sender, MouseButtonEventArgs e)
        {
            // The group collapse flags live only on the PanelRowVarViewModel subclass, so the base
            // view model is cast down; with any other DataContext the click is ignored.
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                // Flipping the flag toggles the group: a collapsed group (true) is expanded on
                // click, and clicking again collapses it.
                Data.GroupMinMaxIsCollapsed = !Data.GroupMinMaxIsCollapsed;
            }
        }

        // the event handler for clicking the layoutConrol Formula
        private void LayoutGroup_MouseLeftButtonDownFormula(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                Data.GroupFormulaIsCollapsed = !Data.GroupFormulaIsCollapsed;
            }
        }

        // the event handler for clicking the layoutConrol Limits
        private void LayoutGroup_MouseLeftButtonDownLimits(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                Data.GroupLimitsIsCollapsed = !Data.GroupLimitsIsCollapsed;
            }
        }

        // the event handler for clicking the layoutConrol DataConversion
        private void LayoutGroup_MouseLeftButtonDownDataConversion(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                Data.GroupDataConversionIsCollapsed = !Data.GroupDataConversionIsCollapsed;
            }
        }

        // the event handler for clicking the layoutConrol Swap
        private void LayoutGroup_MouseLeftButtonDownSwap(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                Data.GroupSwapIsCollapsed = !Data.GroupSwapIsCollapsed;
            }
        }

        // the event handler for clicking the layoutConrol Mapping
        private void LayoutGroup_MouseLeftButtonDownMapping(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                Data.GroupMappingIsCollapsed = !Data.GroupMappingIsCollapsed;

            }
        }
        // the event handler for clicking the layoutConrol Description
        private void LayoutGroup_MouseLeftButtonDownDescription(object sender, MouseButtonEventArgs e)
        {
            PanelRowVarViewModel Data = ViewModel as PanelRowVarViewModel;
            if (Data != null)
            {
                // Same toggle as the other handlers; each group's flag is independent, so
                // expanding one leaves the rest as they are.
                Data.GroupDescriptionIsCollapsed = !Data.GroupDescriptionIsCollapsed;

            }
        }
    }
}
