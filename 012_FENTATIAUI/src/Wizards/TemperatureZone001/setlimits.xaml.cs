/*
 * Wizard step page that edits the low and high heating and cooling limits of a preset-thresholds
 * item; each limit is shown in a nested control whose spinRangeOne spinner holds the value.
 * OnBeforeShow binds the four controls and hooks their value-changed events. While the current
 * function uses shared setpoints, those handlers copy heat limits onto cool limits and back, so
 * both sides stay equal. OnBeforeHide unhooks the events and drops the bindings. Then, if the
 * wizard's raw function is an FnTemperatureZone001, it clamps that function's manual and T1–T3
 * setpoints into the new limits and makes those limits their MinValue and MaxValue.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Helpers;
using Localize = FENTATIA.UI.Extensions.LocalizationExtensions;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for SetLimits.xaml
    /// </summary>
    public partial class SetLimits : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// header becomes the step name as given, with no fallback, and isCollapsable is passed
        /// straight through.
        /// </summary>
        public SetLimits(FunctionItemTemperaturePresetThresholds functionItemLimit, BaseKey header, bool isCollapsable = true)
        {
            this.InitializeComponent();
            this.UIStepName = header;

            this.FIItemLimit = functionItemLimit;
            this.AddFunctionItem(this.FIItemLimit);
            this.IsCollapsable = isCollapsable;

            this.tabItemHeat.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.HeatingTab;
            this.tabItemCool.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.CoolingTab;
        }

        #endregion Constructors

        #region Properties

        private FunctionItemTemperaturePresetThresholds FIItemLimit { get; set; }

        private Dictionary<int, string> AvailableSelections { get; set; }




        /// <summary>
        /// Used in OnBeforeHide to reach RawFunction and in the edit handlers to reach
        /// CurrentFunction. The cast throws InvalidCastException for any other view model type.
        /// </summary>
        private FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.FnViewModel WizardViewModel => (FENTATIA.UI.Wizards.AddFunction.TemperatureZone001.FnViewModel)this.IWizardViewModel;
        #endregion Properties

        /// <summary>
        /// Reapplies the tab header keys that the constructor also sets.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.tabItemHeat.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.HeatingTab;
            this.tabItemCool.Header = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries.CoolingTab;
        }
        #region Methods

        /// <summary>
        /// The bindings and event hooks made here are undone in OnBeforeHide, so the two must be
        /// changed together.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.fentatiaHeader.DataContext = this.IWizardViewModel;
            this.ccfcHeatLimitLow.DataContext = this.FIItemLimit.HeatLimitLow;
            this.ccfcCoolLimitLow.DataContext = this.FIItemLimit.CoolLimitLow;
            this.ccfcHeatLimitHigh.DataContext = this.FIItemLimit.HeatLimitHigh;
            this.ccfcCoolLimitHigh.DataContext = this.FIItemLimit.CoolLimitHigh;

            // Handlers are added on every show and removed in OnBeforeHide. Without the removal,
            // each revisit would add another subscription and the copy would run several times per
            // edit.
            ccfcHeatLimitLow.spinRangeOne.EditValueChanged += ccfcHeatLimit_EditValueChanged;
            ccfcCoolLimitLow.spinRangeOne.EditValueChanged += ccfcCoolLimit_EditValueChanged;
            ccfcHeatLimitHigh.spinRangeOne.EditValueChanged += ccfcHeatLimit_EditValueChanged;
            ccfcCoolLimitHigh.spinRangeOne.EditValueChanged += ccfcCoolLimit_EditValueChanged;
        }

        protected override void OnBeforeHide()
        {
            ccfcHeatLimitLow.spinRangeOne.EditValueChanged -= ccfcHeatLimit_EditValueChanged;
            ccfcCoolLimitLow.spinRangeOne.EditValueChanged -= ccfcCoolLimit_EditValueChanged;
            ccfcHeatLimitHigh.spinRangeOne.EditValueChanged -= ccfcHeatLimit_EditValueChanged;
            ccfcCoolLimitHigh.spinRangeOne.EditValueChanged -= ccfcCoolLimit_EditValueChanged;

            this.ccfcCoolLimitLow.DataContext = null;
            this.ccfcCoolLimitHigh.DataContext = null;
            this.ccfcHeatLimitLow.DataContext = null;
            this.ccfcHeatLimitHigh.DataContext = null;
            this.fentatiaHeader.DataContext = null;
            this.grdInnerCool.DataContext = null;
            this.grdInnerHeat.DataContext = null;

            // GetAsPredefinedFunction's result is pattern-matched. If it is another function type,
            // or null, the shared setpoints are left untouched.
            if ((PredefinedFunctionHelper.GetAsPredefinedFunction(WizardViewModel.RawFunction)) is FnTemperatureZone001 fn)
            {

                // Limits are read once, and each setpoint is clamped against high first, then low.
                // Example: heatLow 20 and heatHigh 60 turn HeatT1 75 into 60 and HeatT1 10 into
                // 20. If low exceeds high (low 50, high 40), a value of 45 goes to 40 and then to
                // 50, so every setpoint ends at low.
                var heatHigh = FIItemLimit.HeatLimitHigh.CurrentValue;
                var heatLow = FIItemLimit.HeatLimitLow.CurrentValue;
                var coolHigh = FIItemLimit.CoolLimitHigh.CurrentValue;
                var coolLow = FIItemLimit.CoolLimitLow.CurrentValue;

                if (fn.SharedPreSetThresholds.HeatManual.CurrentValue > heatHigh)
                {
                    fn.SharedPreSetThresholds.HeatManual.CurrentValue = heatHigh;
                }
                if (fn.SharedPreSetThresholds.HeatManual.CurrentValue < heatLow)
                {
                    fn.SharedPreSetThresholds.HeatManual.CurrentValue = heatLow;
                }
                if (fn.SharedPreSetThresholds.HeatT1.CurrentValue > heatHigh)
                {
                    fn.SharedPreSetThresholds.HeatT1.CurrentValue = heatHigh;
                }
                if (fn.SharedPreSetThresholds.HeatT1.CurrentValue < heatLow)
                {
                    fn.SharedPreSetThresholds.HeatT1.CurrentValue = heatLow;
                }
                if (fn.SharedPreSetThresholds.HeatT2.CurrentValue > heatHigh)
                {
                    fn.SharedPreSetThresholds.HeatT2.CurrentValue = heatHigh;
                }
                if (fn.SharedPreSetThresholds.HeatT2.CurrentValue < heatLow)
                {
                    fn.SharedPreSetThresholds.HeatT2.CurrentValue = heatLow;
                }
                if (fn.SharedPreSetThresholds.HeatT3.CurrentValue > heatHigh)
                {
                    fn.SharedPreSetThresholds.HeatT3.CurrentValue = heatHigh;
                }
                if (fn.SharedPreSetThresholds.HeatT3.CurrentValue < heatLow)
                {
                    fn.SharedPreSetThresholds.HeatT3.CurrentValue = heatLow;
                }
                // Cooling setpoints get the same high-then-low clamp against coolHigh and coolLow.
                if (fn.SharedPreSetThresholds.CoolManual.CurrentValue > coolHigh)
                {
                    fn.SharedPreSetThresholds.CoolManual.CurrentValue = coolHigh;
                }
                if (fn.SharedPreSetThresholds.CoolManual.CurrentValue < coolLow)
                {
                    fn.SharedPreSetThresholds.CoolManual.CurrentValue = coolLow;
                }
                if (fn.SharedPreSetThresholds.CoolT1.CurrentValue > coolHigh)
                {
                    fn.SharedPreSetThresholds.CoolT1.CurrentValue = coolHigh;
                }
                if (fn.SharedPreSetThresholds.CoolT1.CurrentValue < coolLow)
                {
                    fn.SharedPreSetThresholds.CoolT1.CurrentValue = coolLow;
                }
                if (fn.SharedPreSetThresholds.CoolT2.CurrentValue > coolHigh)
                {
                    fn.SharedPreSetThresholds.CoolT2.CurrentValue = coolHigh;
                }
                if (fn.SharedPreSetThresholds.CoolT2.CurrentValue < coolLow)
                {
                    fn.SharedPreSetThresholds.CoolT2.CurrentValue = coolLow;
                }
                if (fn.SharedPreSetThresholds.CoolT3.CurrentValue > coolHigh)
                {
                    fn.SharedPreSetThresholds.CoolT3.CurrentValue = coolHigh;
                }
                if (fn.SharedPreSetThresholds.CoolT3.CurrentValue < coolLow)
                {
                    fn.SharedPreSetThresholds.CoolT3.CurrentValue = coolLow;
                }

                // After clamping, the same limits become each setpoint's MaxValue and MinValue, so
                // the eight setpoints keep the range that was just enforced. All four heat
                // setpoints take the heat limits and all four cool setpoints take the cool limits.
                fn.SharedPreSetThresholds.HeatManual.MaxValue = FIItemLimit.HeatLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.HeatT1.MaxValue = FIItemLimit.HeatLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.HeatT2.MaxValue = FIItemLimit.HeatLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.HeatT3.MaxValue = FIItemLimit.HeatLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.CoolManual.MaxValue = FIItemLimit.CoolLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.CoolT1.MaxValue = FIItemLimit.CoolLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.CoolT2.MaxValue = FIItemLimit.CoolLimitHigh.CurrentValue;
                fn.SharedPreSetThresholds.CoolT3.MaxValue = FIItemLimit.CoolLimitHigh.CurrentValue;

                fn.SharedPreSetThresholds.HeatManual.MinValue = FIItemLimit.HeatLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.HeatT1.MinValue = FIItemLimit.HeatLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.HeatT2.MinValue = FIItemLimit.HeatLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.HeatT3.MinValue = FIItemLimit.HeatLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.CoolManual.MinValue = FIItemLimit.CoolLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.CoolT1.MinValue = FIItemLimit.CoolLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.CoolT2.MinValue = FIItemLimit.CoolLimitLow.CurrentValue;
                fn.SharedPreSetThresholds.CoolT3.MinValue = FIItemLimit.CoolLimitLow.CurrentValue;
            }



        }
        /// <summary>
        /// Fires for edits to either heat spinner. With UseSharedSetpoints on, both cool spinners
        /// take the heat values. That assignment can raise ccfcCoolLimit_EditValueChanged in turn,
        /// which writes the same values back. The check reads CurrentFunction, not the RawFunction
        /// that OnBeforeHide uses.
        /// </summary>
        private void ccfcHeatLimit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (WizardViewModel.CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
            {
                ccfcCoolLimitLow.spinRangeOne.Value = ccfcHeatLimitLow.spinRangeOne.Value;
                ccfcCoolLimitHigh.spinRangeOne.Value = ccfcHeatLimitHigh.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Mirror of ccfcHeatLimit_EditValueChanged. With shared setpoints on, the cool low and
        /// high values are copied onto the heat spinners.
        /// </summary>
        private void ccfcCoolLimit_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (WizardViewModel.CurrentFunction.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
            {
                ccfcHeatLimitLow.spinRangeOne.Value = ccfcCoolLimitLow.spinRangeOne.Value;
                ccfcHeatLimitHigh.spinRangeOne.Value = ccfcCoolLimitHigh.spinRangeOne.Value;
            }
        }

        /// <summary>
        /// Only resets the limit item and sets no flag. If OnBeforeHide follows, it still clamps
        /// the shared setpoints, now against the reset limits.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FIItemLimit.Reset();
        }

        /// <summary>
        /// Returns at once for any sender that is not a SpinEdit. For a SpinEdit the new value is
        /// turned into text and parsed as a double, and the event's value is left unchanged.
        /// </summary>
        private void spn_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (!(sender is SpinEdit))
            {
                return;
            }
            double val = -1.0;
            _ = double.TryParse(Convert.ToString(e.NewValue), out val);
        }

        #endregion Methods
    }
}
