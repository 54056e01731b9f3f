/*
 * Wizard step page that shows a header and a signal control for one FunctionItemSignal. When the
 * user leaves the step, it rewrites the minimum, maximum and current values of the cooling and
 * heating temperature ranges and setpoints on the wizard's current function. Showing the page
 * binds uwpHeader to the wizard view model and hands the signal to uwpSignals, and hiding it
 * detaches both and then runs UpdateSignalAndLayout. That method looks only at the first consumed
 * temperature signal, whose workmode and analogue info pick one of three ways to set the limits,
 * and each way ends by clamping the normal and energy-save setpoints into their ranges. The page
 * shares state through the wizard view model and the signal object it was given, and OnDispose
 * drops both links.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using JetBrains.Annotations;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    public partial class Temperature : WizardStepPage
    {
        #region Construction

        /// <summary>
        /// Builds the page around a signal. The chained constructor runs first, so
        /// InitializeComponent has already created uwpSignals before its optionsTab is touched
        /// here. collapsable is forwarded as isCollapsable, while collapsTabOptions only decides
        /// the options tab and is not kept.
        /// </summary>
        public Temperature(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {
            // The signal is stored so that OnBeforeShow can hand it to uwpSignals on every visit
            // and OnBeforeAdvancedHide can reset it. It is stored before AddFunctionItem is
            // called, so the property already holds it during that call.
            FISignal = fiSignal;
            // Passes the same signal object to the base class's AddFunctionItem. A null fiSignal
            // is passed on unchanged, because nothing here checks it.
            AddFunctionItem(FISignal);

            // Only callers passing true hide the options tab; with the default false the tab keeps
            // whatever Visibility it already has.
            if (collapsTabOptions)
            {
                // Collapsed, unlike Hidden, also takes the tab out of layout, so it leaves no
                // empty space behind.
                uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Header-only constructor, also the first step of the signal constructor. Used alone it
        /// leaves FISignal null, so OnBeforeShow hands null to uwpSignals and OnBeforeAdvancedHide
        /// does nothing.
        /// </summary>
        public Temperature(BaseKey header, bool isCollapsable = false)
        {
            // Has to run before anything touches uwpHeader or uwpSignals, since those fields are
            // filled by the generated InitializeComponent of this partial class.
            InitializeComponent();
            // The header key and the collapsable flag go straight to base-class properties;
            // nothing else in this class reads them.
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Null when the page was built with the header-only constructor, and again after
        /// OnDispose. Each use in this class either hands it on unchanged or reaches it through ?.,
        /// so a maintainer adding a new use must allow for null.
        /// </summary>
        [CanBeNull]
        private FunctionItemSignal FISignal { get; set; }

        #endregion Properties

        #region WizardStepPage overrides

        /// <summary>
        /// Runs each time the step is about to appear, so the binding and the signal hand-off are
        /// redone on every visit rather than once in the constructor; OnBeforeHide undoes both in
        /// the same order.
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Bindings inside uwpHeader resolve against the wizard view model itself, not against
            // the signal. The DataContext is set afresh here because OnBeforeHide clears it.
            uwpHeader.DataContext = IWizardViewModel;
            // Gives uwpSignals the signal to work on while the step is visible; with the
            // header-only constructor this is null.
            uwpSignals.CurrentFunctionItem = FISignal;
        }

        /// <summary>
        /// Leaving the step first detaches uwpHeader and uwpSignals, then recomputes every
        /// temperature limit from the signal selection the function holds at that moment.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Clearing DataContext stops the header's bindings from following the view model while
            // the step is hidden.
            uwpHeader.DataContext = null;
            // uwpSignals lets go of the signal before the limits are recomputed, and OnBeforeShow
            // gives it back on the next visit.
            uwpSignals.CurrentFunctionItem = null;
            // Runs after the detach on every hide. If the user comes back and picks a different
            // temperature signal, the limits are rebuilt again from that new choice.
            UpdateSignalAndLayout();
        }

        /// <summary>
        /// Writes MinValue, MaxValue and, in two of three cases, CurrentValue of
        /// TemperatureRangeMin, TemperatureRangeMax, TemperatureSetpoint and their EnergySave
        /// counterparts, in both CoolingOptions and HeatingOptions. Only the first consumed
        /// temperature signal counts. If it is in the outdoor workmode with analogue info, the
        /// bounds follow the signal and the setpoints follow the user's range. If it has analogue
        /// info in another workmode, the ranges are reset to the signal's limits. Otherwise the
        /// fixed values 0 and 50 are used.
        /// </summary>
        private void UpdateSignalAndLayout()
        {
            // The || short-circuits, so ConsumedSignals()[0] is indexed only when the count is
            // positive. The outdoor sensor is reset whenever the first signal is missing or not in
            // the outdoor workmode. This check is separate from the one below, so it also runs
            // when that signal has no analogue info.
            if ((WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() <= 0) || (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].CurrentWorkmode() != SignalModalities.In_Real_Analogue_Temp_Outdoor))
            {
                // Nothing below sets the outdoor sensor again, so after this reset it stays reset
                // until other code changes it.
                WizardViewModel.CurrentFunction.OutdoorTemperatureSensor.Reset();
            }

            // Same guard order as above: count first, then analogue info. A first signal in the
            // outdoor workmode but with null analogue info keeps its outdoor sensor, yet falls
            // through to the fixed-value branch at the end.
            if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() > 0 && WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo() != null)
            {
                // Outdoor sensor workmode: setpoint limits follow the selected temperature range
                if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.In_Real_Analogue_Temp_Outdoor)
                {
                    // Both range pickers get the same outer bounds: the signal's Min_Value and
                    // Max_Value converted to the selected temperature unit. Their CurrentValue is
                    // not written in this branch, so the band the user chose earlier is kept.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // In this branch the setpoint's bounds are the current range values, not the
                    // signal's limits. Example with conversion leaving values unchanged: signal
                    // limits -30 and 50 and a range set to 10..25 let the setpoint move only
                    // between 10 and 25.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MinValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue;
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MaxValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue;

                    // Energy-save ranges get the same signal bounds but keep their own current
                    // values, so the energy-save setpoint can sit in a different band from the
                    // normal one.
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // The energy-save setpoint is bounded by the energy-save range set just above,
                    // not by the normal range.
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MinValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MaxValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue;

                    // The setpoint is clamped after its bounds move, because a value chosen on an
                    // earlier visit can lie outside the new band. The upper check runs first, then
                    // the lower: with a range of 10..25, a setpoint of 28 becomes 25 and one of 7
                    // becomes 10. If the range minimum were above its maximum, the second check
                    // would run last and leave the setpoint at the minimum.
                    if(WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue;
                    }

                    // Compares against the same CurrentValue that was just written into the
                    // setpoint's MinValue, so the clamped value and the bound agree.
                    if (WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue;
                    }

                    // For ECO temp
                    if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                    {
                        // The energy-save setpoint is clamped against its own range, apart from
                        // the normal setpoint; one may be changed while the other is left as it
                        // was.
                        WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    }

                    // Heating repeats the cooling steps in the same order with the same signal
                    // bounds. The two option sets are written separately, so editing one block
                    // leaves the other as it was.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // The heating setpoint bounds follow the heating range chosen by the user, the
                    // same rule as for cooling.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MinValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue;
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MaxValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue;

                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MinValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MaxValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue;

                    // Example: a heating range of 18..22 with a setpoint of 17 passes this check,
                    // and the next check raises the setpoint to 18.
                    if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue;
                    }

                    // For ECO temp
                    if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                    {
                        // The heating energy-save setpoint comes down to its range maximum if it
                        // lies above it.
                        WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                    }

                    // After this last clamp each setpoint in the outdoor case lies inside the
                    // CurrentValue band of its own range, provided that band's minimum is not
                    // above its maximum.
                    if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    }
                }
                // Other workmodes: ranges are reset to the signal's full analogue range
                else
                {
                    // Here the range bounds and the range CurrentValue are both written. RangeMin
                    // starts at the signal's lower limit and RangeMax at its upper limit, so any
                    // band the user chose earlier is dropped.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // CurrentValue is written after MinValue and MaxValue, so the new bounds are
                    // already in place when the value is set.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);

                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // RangeMax starts at the top of the signal range. With limits -30 and 50 and
                    // no change from conversion, the cooling band becomes -30..50.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // The setpoint bounds are the signal's full limits, not the range CurrentValue
                    // as in the outdoor branch. Because the range was just reset to those same
                    // limits, both would give the same numbers at this point.
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // The energy-save range minimum is reset to the signal's lower limit like the
                    // normal one, so both bands start out identical.
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);

                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // The energy-save setpoint also gets the full signal limits as bounds.
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // These clamps compare against range values just reset to the signal limits,
                    // so they pull the setpoint into the full signal range. Example: limits 0..40
                    // and a setpoint of 45 left from an earlier signal give 40.
                    if (WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue;
                    }

                    // For ECO temp
                    if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                    {
                        // The energy-save setpoint is clamped into the same full signal range, on
                        // its own.
                        WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    }

                    // Heating ranges are reset exactly like the cooling ones, so after this branch
                    // both sets start from the full signal range.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // The heating range minimum is dropped back to the signal's lower limit,
                    // discarding the earlier choice.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // The heating range maximum starts at the signal's upper limit.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // Heating setpoint bounds are the signal's full limits, matching the cooling
                    // treatment above.
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // The heating energy-save range starts at the signal's lower limit as well.
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);

                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);
                    // The upper end of the energy-save range is the signal maximum.
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // The heating energy-save setpoint is bounded by the full signal limits.
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value);
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value);

                    // Example: limits 0..40 and a heating setpoint of -5 pass this check, then the
                    // next check raises the setpoint to 0.
                    if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue;
                    }

                    // For ECO temp
                    if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                    {
                        // The heating energy-save setpoint is clamped the same way as the normal
                        // one, against its freshly reset range.
                        WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                    }

                    if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                    {
                        WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                    }
                }
            }
            else
            {
                // Reached when there are no consumed temperature signals or the first one has no
                // analogue info. The fixed values 0 and 50 go through the same conversion as
                // signal limits, so they appear in the selected temperature unit.
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The range minimum starts at the lower fixed value, discarding earlier choices,
                // as in the non-outdoor branch.
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);

                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // RangeMax starts at the upper fixed value, so the default band covers the whole
                // fixed span.
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                // The setpoint bounds use the fixed values, which at this point match the range
                // just reset.
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The energy-save range minimum is reset to the lower fixed value like the normal
                // one.
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);

                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The energy-save range maximum is reset to the upper fixed value.
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                // The cooling energy-save setpoint is bounded by the same fixed values.
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                // Example, with conversion leaving values unchanged: a setpoint of 60 left from a
                // signal with wider limits becomes 50, and one of -10 becomes 0 at the next check.
                if (WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMax.CurrentValue;
                }

                if (WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.CoolingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.TemperatureRangeMin.CurrentValue;
                }

                // For ECO temp
                if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                }

                // The lower clamp for the cooling energy-save setpoint ends the cooling part of
                // this branch.
                if (WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.CoolingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                }

                // Heating gets the same fixed bounds and default band as cooling.
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The heating range minimum starts at the lower fixed value.
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);

                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The heating range maximum starts at the upper fixed value.
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // The heating energy-save range is reset to the same lower fixed value.
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);

                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);
                // Its upper end becomes the upper fixed value.
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                // The heating energy-save setpoint is bounded by the fixed values.
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MinValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(0);
                WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.MaxValue = MeasureUnitConversionHelper.ConvertToSelectedTemperatureMeasureUnit(50);

                // These clamps pull any heating setpoint left from earlier into the fixed band.
                if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMax.CurrentValue;
                }

                if (WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.HeatingOptions.TemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.TemperatureRangeMin.CurrentValue;
                }

                // For ECO temp
                if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue > WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue)
                {
                    // The heating energy-save setpoint comes down to the upper fixed value if it
                    // lies above it.
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMax.CurrentValue;
                }

                if (WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue < WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue)
                {
                    WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureSetpoint.CurrentValue = WizardViewModel.CurrentFunction.HeatingOptions.EnergySaveTemperatureRangeMin.CurrentValue;
                }
            }
        }

        /// <summary>
        /// Resets the page's own signal when the base class calls this. Unlike OnBeforeHide, it
        /// leaves the temperature limits and the outdoor sensor alone.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // With the header-only constructor, or after OnDispose, FISignal is null and the ?.
            // makes this call do nothing.
            FISignal?.Reset();
        }

        /// <summary>
        /// Breaks the links from the page to its controls and signal so that they no longer refer
        /// to each other once the page is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // uwpSignals lets go of the signal before the page clears its own reference.
            uwpSignals.CurrentFunctionItem = null;
            // After this, OnBeforeShow would hand null to uwpSignals and OnBeforeAdvancedHide
            // would do nothing.
            FISignal = null;

            // ClearAllBindings removes every binding set on uwpHeader, including those that
            // OnBeforeShow's DataContext fed, so the header no longer follows the view model.
            BindingOperations.ClearAllBindings(uwpHeader);
            // Does the same for uwpSignals, whose bindings would otherwise keep tracking their
            // sources.
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion WizardStepPage overrides

        #region Helpers

        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        #endregion
    }
}
