/*
 * Wizard page for a zone's temperature system. Heating and cooling signal items share one signals
 * control, chosen by tab, while two yes/no controls edit the heating and cooling mode flags of a
 * temperature safe function item. OnBeforeShow binds data and attaches grid and radio handlers,
 * and OnBeforeHide detaches exactly the same set, so the two must be called in pairs to avoid
 * duplicate handlers. The mode controls are shown only while neither signal item consumes a
 * signal, and the radio handlers stop a change from leaving both modes disabled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;
using FENTATIA.UI.Core.Wizards;
using SystemTemperature = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.ChildPages.SystemTemperature;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    public partial class TemperatureSystem : WizardStepPage
    {
        public TemperatureSystem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the header constructor so the page is initialized before the three items are
        /// stored and registered with AddFunctionItem in heat, cool, safe-function order.
        /// </summary>
        public TemperatureSystem(FunctionItemSignal fiHeatTempSystem, FunctionItemSignal fiCoolTempSystem, FunctionItemTemperatureSafeFunction fiTempSafeFx,
                                 string currentStep, BaseKey header, bool collapsable = false)
            : this(header, collapsable)
        {
            FIHeatTempSystem = fiHeatTempSystem;
            FICoolTempSystem = fiCoolTempSystem;
            FITempSafeFx = fiTempSafeFx;
            CurrentStep = currentStep;

            AddFunctionItem(FIHeatTempSystem);
            AddFunctionItem(FICoolTempSystem);
            AddFunctionItem(FITempSafeFx);
        }

        public TemperatureSystem(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        private FunctionItemTemperatureSafeFunction FITempSafeFx { get; set; }
        private FunctionItemSignal FIHeatTempSystem { get; set; }
        private FunctionItemSignal FICoolTempSystem { get; set; }

        private string CurrentStep { get; set; }

        protected override void OnLocalizePage()
        {
            tabPageHeatTempSystem.Header = SystemTemperature.HeatingFunctionTab;
            tabPageCoolTempSystem.Header = SystemTemperature.CoolingFunctionTab;
        }

        /// <summary>
        /// Only the two signal items are reset; the safe function item and its mode flags are left
        /// as they are.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FIHeatTempSystem.Reset();
            FICoolTempSystem.Reset();
        }

        protected override void OnBeforeShow()
        {
            // Both yes/no controls bind to the same safe function item, each editing one of its
            // two mode flags.
            ynIsInCoolingMode.DataContext = FITempSafeFx;
            ynIsInHeatingMode.DataContext = FITempSafeFx;

            // The grid view raises PropertyChanged for any of its properties, so the mode controls
            // are re-evaluated on every such change, not only on signal edits.
            fnSignals.grdSignals.dtgSignalsView.PropertyChanged += dtgSignalsView_PropertyChanged;

            ynIsInCoolingMode.rdbYes.Checked += rdb_CheckedCooling;
            ynIsInCoolingMode.rdbNo.Checked += rdb_CheckedCooling;

            ynIsInHeatingMode.rdbYes.Checked += rdb_CheckedHeating;
            ynIsInHeatingMode.rdbNo.Checked += rdb_CheckedHeating;

            fentatiaHeader.DataContext = IWizardViewModel;

            // The heating tab is selected even when it is hidden. The visibility checks then
            // choose which item fnSignals shows, and they leave it unchanged when neither tab is
            // visible.
            tabOnOffSignals.SelectedItem = tabPageHeatTempSystem;

            if (tabPageHeatTempSystem.Visibility == Visibility.Visible)
                fnSignals.CurrentFunctionItem = FIHeatTempSystem;
            else if (tabPageCoolTempSystem.Visibility == Visibility.Visible)
                fnSignals.CurrentFunctionItem = FICoolTempSystem;

            // Runs once on show so the mode controls match the current signal counts before any
            // grid change arrives.
            UpdateOptionsVisibility();
        }


        protected override void OnBeforeHide()
        {
            ynIsInCoolingMode.DataContext = null;
            ynIsInHeatingMode.DataContext = null;

            fnSignals.grdSignals.dtgSignalsView.PropertyChanged -= dtgSignalsView_PropertyChanged;

            ynIsInCoolingMode.rdbYes.Checked -= rdb_CheckedCooling;
            ynIsInCoolingMode.rdbNo.Checked -= rdb_CheckedCooling;

            ynIsInHeatingMode.rdbYes.Checked -= rdb_CheckedHeating;
            ynIsInHeatingMode.rdbNo.Checked -= rdb_CheckedHeating;

            // Clearing the item leaves fnSignals without a function item while the page is hidden;
            // OnBeforeShow assigns it again.
            fentatiaHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// Runs for either radio button of the cooling control. If both flags are false, heating is
        /// switched on. For example, if heating is already No and the user checks cooling No,
        /// heating becomes true, so one mode stays enabled.
        /// </summary>
        private void rdb_CheckedCooling(object sender, RoutedEventArgs e)
        {
            if (FITempSafeFx.IsCoolingModeEnabled.CurrentValue == false &&
                FITempSafeFx.IsHeatingModeEnabled.CurrentValue == false)
                FITempSafeFx.IsHeatingModeEnabled.CurrentValue = true;
        }

        /// <summary>
        /// Mirror of the cooling handler: a heating change that leaves both flags false turns
        /// cooling back on.
        /// </summary>
        private void rdb_CheckedHeating(object sender, RoutedEventArgs e)
        {
            if (FITempSafeFx.IsCoolingModeEnabled.CurrentValue == false &&
                FITempSafeFx.IsHeatingModeEnabled.CurrentValue == false)
                FITempSafeFx.IsCoolingModeEnabled.CurrentValue = true;
        }

        private void dtgSignalsView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateOptionsVisibility();
        }

        private void UpdateOptionsVisibility()
        {
            // Any consumed signal on either item collapses both mode controls together. For
            // example, 1 heating and 0 cooling hides them, and only 0 and 0 shows them.
            if (FIHeatTempSystem.ConsumedSignalsCount() > 0 || FICoolTempSystem.ConsumedSignalsCount() > 0)
            {
                ynIsInCoolingMode.Visibility = System.Windows.Visibility.Collapsed;
                ynIsInHeatingMode.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                ynIsInCoolingMode.Visibility = System.Windows.Visibility.Visible;
                ynIsInHeatingMode.Visibility = System.Windows.Visibility.Visible;
            }
        }


        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The DataContext of fnSignals is cleared before the new item is assigned, so the
            // control drops its old context on every tab switch. A non-TabItem in AddedItems
            // matches neither branch and keeps the previous tab's item.
            fnSignals.DataContext = null;
            TabItem ti = e.AddedItems[0] as TabItem;

            if (ti == tabPageHeatTempSystem)
                fnSignals.CurrentFunctionItem = FIHeatTempSystem;
            else if (ti == tabPageCoolTempSystem)
                fnSignals.CurrentFunctionItem = FICoolTempSystem;
        }
    }
}
