/*
 * Wizard step page for a counter function's analogue output signal. While shown, it binds the
 * header to the wizard view model and the signal panel to the signal item it was given. On hide,
 * if that item consumes a signal, it picks a value range from the work mode of the current
 * function's first output. It then clamps the counter options' default, minimum, maximum and
 * feedback threshold into that range, sets their bounds and the measure unit, and bounds the
 * SetupCounter live command's parameter the same way. With no consumed signal, the live command is
 * bounded by the counter's own minimum and maximum instead.
 */
using FENTATIA.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Counter001
{
    /// <summary>
    /// Interaction logic for AnalogueOutputs.xaml
    /// </summary>
    public partial class AnalogueOutputs : WizardStepPage
    {
        #region Construction

        /// <summary>
        /// Chains to the header-only constructor first, so InitializeComponent has created
        /// uwpSignals before the signal item is added and its options tab is collapsed.
        /// </summary>
        public AnalogueOutputs(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            : this(header, collapsable)
        {
            this.FISignal = fiSignal;
            // Hands the signal item to the base page through AddFunctionItem; OnBeforeHide and
            // OnBeforeAdvancedHide both act on this same item.
            this.AddFunctionItem(this.FISignal);
            if (collapsTabOptions)
            {
                this.uwpSignals.optionsTab.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Builds the page without a signal item, leaving FISignal null; the other constructor runs
        /// this first and then sets the item.
        /// </summary>
        public AnalogueOutputs(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Signal item shown in uwpSignals and used on hide to read the consumed signal's analogue
        /// limits; set to null on dispose.
        /// </summary>
        FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Rebinds every time the step is shown, because OnBeforeHide clears both the header
        /// context and the panel's item.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            // The range logic runs only when the item has at least one consumed signal, since each
            // branch below reads index 0 of ConsumedSignals().
            if (this.FISignal.ConsumedSignalsCount() > 0)
            {
                // Fallback range of 0 to 10 is used when the output's work mode matches none of
                // the branches below. It also applies to the generic analogue output when the user has set no bound.
                double maxValue = 10d;
                double minValue = 0d;

                // The work mode is read from the current function's first output signal, while the
                // user bounds and signal limits below come from FISignal's first consumed signal.
                if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue)
                {
                    // Each user bound is taken only if it has a value, so a user maximum of 5 with
                    // no minimum gives the range 0 to 5.
                    if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User.HasValue) maxValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User.Value;
                    if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User.HasValue) minValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User.Value;
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.In_Real_Analogue_A
                    || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.ANALOG_OUTPUT_MA)
                {
                    // Both current modes use a fixed 0 to 100 range whatever the signal's own
                    // limits are.
                    maxValue = 100d;
                    minValue = 0d;
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.In_Real_Analogue_Volt_010
                    || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue_Volt)
                {
                    // Voltage modes take the range from the signal's own analogue limits and
                    // ignore any user bound.
                    maxValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value;
                    minValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value;
                }

                // Every current value is clamped into the range before the bounds are replaced, so
                // none is left outside them; in a current mode a default of 150 becomes 100 and a
                // threshold of -5 becomes 0.
                if (WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue > maxValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue = maxValue;
                if (WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue < minValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue = minValue;

                if (WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue > maxValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = maxValue;
                if (WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue < minValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = minValue;

                if (WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue > maxValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = maxValue;
                if (WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue < minValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = minValue;

                if (WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue > maxValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue = maxValue;
                if (WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue < minValue)
                    WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue = minValue;

                // All four options get the same range top as their upper limit, and the range
                // bottom as their lower limit just below.
                WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.MaxValue = maxValue;
                WizardViewModel.CurrentFunction.OptionsCounter.MinValue.MaxValue = maxValue;
                WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.MaxValue = maxValue;
                WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.MaxValue = maxValue;

                WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.MinValue = minValue;
                WizardViewModel.CurrentFunction.OptionsCounter.MinValue.MinValue = minValue;
                WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.MinValue = minValue;
                WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.MinValue = minValue;

                // The counter's minimum and maximum are then reset to the full range, replacing
                // whatever the clamping above left in them; in a current mode they become 0 and
                // 100.
                WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = minValue;
                WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = maxValue;

                // The unit comes from the output signal in voltage and generic analogue output modes and is
                // forced to AMP in current modes. In any other mode the unit is left as it was.
                if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue ||
                WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.In_Real_Analogue_Volt_010 ||
                WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue_Volt)
                {
                    // The unit is read with GetMeasureUnit(0) from the output signal, then written
                    // both to the counter options and, through UpdateMeasureUnitForFxSignals, to
                    // the Fx signals.
                    var measureUnit = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0]
                        .GetMeasureUnit(0);
                        WizardViewModel.CurrentFunction.OptionsCounter.MeasureUnitType = measureUnit;
                        WizardViewModel.CurrentFunction.UpdateMeasureUnitForFxSignals(measureUnit);
                }
                else if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.In_Real_Analogue_A
                         || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.ANALOG_OUTPUT_MA)
                {
                    WizardViewModel.CurrentFunction.OptionsCounter.MeasureUnitType = MeasureUnits.AMP;
                    WizardViewModel.CurrentFunction.UpdateMeasureUnitForFxSignals(MeasureUnits.AMP);
                }

                // The SetupCounter live command is bounded only if the function offers it and its
                // parameter is a double-valued range option; any other parameter type is left as
                // it is.
                if (WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(Commands.SetupCounter))
                {
                    if (WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[Commands.SetupCounter] is LiveCommandCounter lcCounter &&
                        lcCounter.InvolvedParameter is OptionRangeValued<double> optRangeDouble)
                    {
                        // Here too the value is clamped before each bound is set: a value of 120
                        // with range 0 to 100 becomes 100, then MaxValue becomes 100.
                        if (optRangeDouble.CurrentValue > maxValue)
                        {
                            optRangeDouble.CurrentValue = maxValue;
                        }

                        optRangeDouble.MaxValue = maxValue;

                        if (optRangeDouble.CurrentValue < minValue)
                        {
                            optRangeDouble.CurrentValue = minValue;
                        }

                        optRangeDouble.MinValue = minValue;
                    }
                }
            }
            else
            {
                // With no consumed signal there is no signal range, so the live command parameter
                // is bounded by the counter's current minimum and maximum; with those at 2 and 8,
                // a value of 9 becomes 8.
                if (WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(Commands.SetupCounter))
                {
                    if (WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[Commands.SetupCounter] is LiveCommandCounter lcCounter &&
                        lcCounter.InvolvedParameter is OptionRangeValued<double> optRangeDouble)
                    {
                        if (optRangeDouble.CurrentValue > WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue)
                        {
                            optRangeDouble.CurrentValue = WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue;
                        }

                        optRangeDouble.MaxValue = WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue;

                        if (optRangeDouble.CurrentValue < WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue)
                        {
                            optRangeDouble.CurrentValue = WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue;
                        }

                        optRangeDouble.MinValue = WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue;
                    }
                }
            }
        }

        /// <summary>
        /// Calls Reset on the signal item when the advanced hide path is taken, whereas
        /// OnBeforeHide keeps the item and only derives ranges from it.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }

        /// <summary>
        /// Detaches the panel, drops the signal item and clears all bindings on the header and
        /// signal panel, so these controls keep no bindings to the view model.
        /// </summary>
        protected override void OnDispose()
        {
            this.uwpSignals.CurrentFunctionItem = null;

            this.FISignal = null;

            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpSignals);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Typed view of the base wizard view model that every CurrentFunction access in this page
        /// goes through; the cast throws InvalidCastException if the wizard runs with another view
        /// model type.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)this.IWizardViewModel;
            }
        }

        #endregion
    }
}
