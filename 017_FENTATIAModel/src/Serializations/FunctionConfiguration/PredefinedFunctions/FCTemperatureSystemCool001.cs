/*
 * Turns a predefined cool-system temperature function into entries of a function configuration.
 * The constructor registers the function's input signals and output feedback. When the scheduler
 * has activities it also registers the calendar. It then calls Manage_Me, which builds the main
 * on/off function entry and adds it to the shared Configuration last. When a temperature signal is
 * wired, a math comparator function is added first and linked into the main entry. When a
 * consuming FN__TempZone001 zone takes this function's status on its Cool_TemperatureSystem item,
 * a multi-output function and its outputs are also added before the main entry.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Core;
    using Core.Functions;
    using Helpers;
    using Interfaces;
    using IO;
    using ISerializations;
    using Localization;
    using ManagementUnits;
    using Options;
    using FENTATIA.Model.PredefinedFunctions;
    using System;
    using System.Globalization;
    using FENTATIA.Model.Extensions;

    /// <summary>
    /// The constructor does all the work, adding entries to the configuration handed to the base
    /// class; OnManageCalendarActivity shapes each calendar activity it serializes.
    /// </summary>
    internal class FCTemperatureSystemCool001 : FCPredefinedBaseFunction<FnTemperatureSystemCool001>
    {
        /// <summary>
        /// Sequence buffer handed to ManageInLinkForSequence when the main function entry is built.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        ///     Builds a serializable abstraction layer of the passed in predefined function.
        ///     This constructor starts its process.
        /// </summary>
        /// <param name="fnTemperatureZone">The munipulator that will serialize a predefined function</param>
        /// <param name="config">The root element of the configuration file we are preparing.</param>
        public FCTemperatureSystemCool001(
            FnTemperatureSystemCool001 fnTemperatureZone,
            FCConfiguration config,
            AutomaticGeneratedFunctionBuffer autoBuffer,
            FCSequenceUsed _sequenceUsedBuffer)
            : base(fnTemperatureZone, config, autoBuffer)
        {
            // Must be assigned before Manage_Me at the end of the constructor, because Manage_Me
            // reads it.
            SequenceUsedBuffer = _sequenceUsedBuffer;
            Manage_InputSignals(CurrentFunction.ActivatedDeactivated, false);
            Manage_InputSignals(CurrentFunction.Temperature, false);
            Manage_InputSignals(CurrentFunction.StopAutomation, false);
            Manage_InputSignals(CurrentFunction.OverrideOn, false);
            Manage_InputSignals(CurrentFunction.OverrideOff, false);
            Manage_OutputsSignals(CurrentFunction.Feedback);
            // Calendar registration is skipped entirely when the scheduler has no activities; the
            // same count gates Manage_InputLinkForCalendar inside Manage_Me.
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                Manage_CalendarLowPriority(CurrentFunction.Scheduler, null, CurrentFunction.RawFunction.PartNumber, false);
            }
            // Runs last, so every signal and calendar registered above is already in place when
            // the function entry is built.
            this.Manage_Me();
        }

        /// <summary>
        /// Maps each calendar activity's Raise, Fall and Steady values to flags on the serialized
        /// activity: a positive value gives 1 and zero gives 0, e.g. Raise 3 sets BeginValue to 1.
        /// A negative value matches neither test and leaves the field untouched.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            if (optionActivity.Raise.CurrentValue == 0)
            {
                serializedActivity.BeginValue = 0;
            }
            if (optionActivity.Raise.CurrentValue > 0)
            {
                serializedActivity.BeginValue = 1;
            }

            if (optionActivity.Fall.CurrentValue == 0)
            {
                serializedActivity.EndValue = 0;
            }
            if (optionActivity.Fall.CurrentValue > 0)
            {
                serializedActivity.EndValue = 1;
            }

            if (optionActivity.Steady.CurrentValue == 0)
            {
                serializedActivity.ThroughDisable = 0;
            }
            // A positive Steady sets all three disable fields (begin and through to 1, end to 0),
            // while zero clears only ThroughDisable and leaves BeginDisable and EndDisable as they
            // were.
            if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.BeginDisable = 1;
                serializedActivity.ThroughDisable = 1;
                serializedActivity.EndDisable = 0;
            }
        }

        /******************************************************/
        protected override void Manage_Me()
        {
            /***** FUNCTION *****/
            FCFunction fun = new FCFunction(CurrentFunction.RawFunction.UId);
            // The location id is written with the invariant culture so the number text does not
            // depend on the machine's locale.
            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var FCProperties = new FCPropertyFunction();
            // ForceActive is set only when the temperature item's always-active option is on;
            // otherwise it keeps the property object's default.
            if (CurrentFunction.Temperature.SysFunAlwaysActive.CurrentValue)
            {
                FCProperties.ForceActive = true;
            }
            fun.DisplayName = CurrentFunction.RawFunction.Name;
            // The relationship comes from the first provided output signal, so the function needs
            // at least one Out signal here.
            fun.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Out][0]);
            fun.SystemName = string.Empty;
            fun.DebugName = ((AbstractElement)CurrentFunction.RawFunction).GetDebugName();
            // Registered as an on/off control function with a fixed part number, whatever part
            // number the raw function carries.
            fun.ObjectFamily = FunctionConfigurationTagsContent.control_on_off_function;
            fun.PartNumber = fun.PartNumberDisplay = "FN__TempSysCool001";

            /***************************************Diagnostics********************************************/
            foreach (ISignal signal in CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Walks the provided signals of every direction but keeps only Diagnostic ones;
                // hidden signals are skipped, and of the visible ones only the three work modes in
                // the switch become additional outputs.
                if (signal.Visibility != Visibilities.HiddenToTheUser)
                {
                    var additionalOutput = new FCAdditionalOutput();
                    additionalOutput.UniqueId = signal.UId.ToString();
                    additionalOutput.DebugName = Management.Common.Extensions.XmlEncode(signal.Name);
                    additionalOutput.OutputType = GetOutputTypeForFunctionState(signal as Core.Signal).ToString();
                    // All three cases do the same thing; a diagnostic signal in any other work
                    // mode gets an output object built but not added to the function.
                    switch (signal.CurrentWorkMode)
                    {
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                            additionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = string.Empty;
                            fun.Add(additionalOutput);
                            break;
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive:
                            additionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = string.Empty;
                            fun.Add(additionalOutput);
                            break;
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive:
                            additionalOutput.Relationship = FileSerializationHelper.GetRelationship(signal);
                            additionalOutput.SystemName = string.Empty;
                            fun.Add(additionalOutput);
                            break;
                    }
                }
            }

            /****************************************Calendar***************************************************/
            ManageInputLinkForExternalCalendarForPredefinedStep(fun, CurrentFunction.FunctionStateSetNumber, CurrentFunction.Scheduler, CurrentFunction.RawFunction.PartNumber, false);

            /****************************************StopAutomation****************************************/
            if (CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0)
            {
                // An auto-reset delay is emitted only when the stop-automation input is wired and
                // its RangeOne is non-zero; the value is multiplied by 60, so RangeOne 5 gives
                // AutomationInputs 300.
                if (CurrentFunction.StopAutomation.RangeOne.CurrentValue != 0)
                {
                    var autoResetDelay = new FCAutoresetDelayFunction();
                    autoResetDelay.AutomationInputs = CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60;
                    fun.AutoresetDelays = autoResetDelay;
                }
            }

            /****************************************Multi Option Function****************************************/
            IList<IFunction> functionTemperatureZone001List = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus);
            // These are the functions that consume this function's status signal; the multi-output
            // part is built only if one of them is an FN__TempZone001 whose Cool_TemperatureSystem
            // item points back at that status signal.
            if (functionTemperatureZone001List.Count > 0)
            {
                bool isTemperatureSytemCool = false;
                foreach (var function in functionTemperatureZone001List)
                {
                    if (function.PartNumber == "FN__TempZone001")
                    {
                        var functionItemSignal = function.FunctionItems[FnTemperatureZone001.FItems.Cool_TemperatureSystem.ToString()] as FunctionItemSignal;
                        // Only the first consumed signal of the item is compared, because the loop
                        // breaks after one pass whether or not it matched; an item with no
                        // consumed signals leaves the flag unchanged.
                        foreach (var signalSink in functionItemSignal.ConsumedSignals())
                        {
                            if (signalSink.SignalId == CurrentFunction.SignalStatus.UId)
                            {
                                isTemperatureSytemCool = true;
                            }
                            break;
                        }
                    }
                }

                if (isTemperatureSytemCool)
                {
                    // Adds the multi-output function and its outputs to Configuration now, so they
                    // come before the main entry added at the end of Manage_Me.
                    ManageMultiOptionFunction();

                    /*****FCRelatedFunctionsId******/
                    var relatedFunc = new FCRelatedFunctionsId();
                    string relatedFuncId = string.Empty;
                    // Collects the UIds of every consuming FN__TempZone001, not only those that
                    // matched above, as a comma-separated list, e.g. UIds 12 and 15 give "12,15".
                    foreach (var func in functionTemperatureZone001List)
                    {
                        if (func.PartNumber == "FN__TempZone001")
                        {
                            if (string.IsNullOrEmpty(relatedFuncId))
                            {
                                relatedFuncId += func.UId.ToString();
                            }
                            else
                            {
                                relatedFuncId += "," + func.UId.ToString();
                            }
                        }
                    }
                    relatedFunc.RelatedInternalFunctionId = relatedFuncId;
                    /*****FCRelatedFunctionsId******/
                    fun.Add(relatedFunc);
                }
            }

            FCProperties.DimmerConnectedModule = null;
            FCProperties.OscillatorType = null;
            FCProperties.OscillatorParams = null;
            fun.FCWindIntervals = null;
            fun.FCProperties = FCProperties;
            // Sequence links come from the buffer stored by the constructor.
            ManageInLinkForSequence(fun, this.SequenceUsedBuffer);

            /****************************************InLinks****************************************/
            Manage_InputLink(fun, CurrentFunction.ActivatedDeactivated);
            Manage_EnableAutomatismInputLink(fun, CurrentFunction.StopAutomation, FunctionConfigurationTagsContent.disable_automation);
            Manage_OverridesInputLink(fun, CurrentFunction.OverrideOn, FunctionConfigurationTagsContent.override_high);
            Manage_OverridesInputLink(fun, CurrentFunction.OverrideOff, FunctionConfigurationTagsContent.override_low);
            // The comparator function and the temperature intervals are both added only when a
            // temperature signal is wired; the comparator helper puts the math function into
            // Configuration and links it into fun.
            if (CurrentFunction.Temperature.ConsumedSignalsCount() > 0)
            {
                ManageExternalComparatorForTemperatureSystemCool(fun);
                Manage_AnalogueForTemperatureInput(fun);
            }
            // Calendar input links need the scheduler to have activities, matching the check in
            // the constructor.
            if (CurrentFunction.Scheduler.Activities.Count > 0)
            {
                Manage_InputLinkForCalendar(fun, CurrentFunction.Scheduler);
            }
            /*       *****************FUNCTION*******************    */
            this.Configuration.Add(fun);
        }

        #region Helpers
        /// <summary>
        /// Adds four temperature intervals to fun in a fixed order: a default activity, total cold,
        /// total hot and anti-frost. Each IntervalId and ArrayIndex is read from
        /// FCTempIntervals.Count just before its Add, so the index equals the number of intervals
        /// already present; starting from an empty list that gives 0, 1, 2 and 3.
        /// </summary>
        private void Manage_AnalogueForTemperatureInput(FCFunction fun)
        {
            /****Tempinterval 0 ****/
            var temInt0 = new FCTempInterval
            {
                IsDefaultActivity = true,
                ArrayIndex = fun.FCTempIntervals.Count,
                IntervalId = fun.FCTempIntervals.Count,
                SystemName = IntervalSystemNames.NoINI.ToString()
            };
            fun.Add(temInt0);

            /*************TOTAL COLD *********************/
            var fcTempIntervalTotalCold = new FCTempInterval
            {
                BeginValue = CurrentFunction.Temperature.LowTemperatureAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.lower_than,
                Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue
            };
            // The delay is copied to both the on and the off delay only when positive; zero or a
            // negative value leaves the defaults.
            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                fcTempIntervalTotalCold.OnDelay = fcTempIntervalTotalCold.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }
            // Hysteresis is copied as is, zero included, and ForceEvents is always on for the cold
            // and hot intervals.
            fcTempIntervalTotalCold.HysteresisValue = CurrentFunction.Temperature.Hysteresis.CurrentValue;
            fcTempIntervalTotalCold.ForceEvents = true;
            fcTempIntervalTotalCold.SystemName = IntervalSystemNames.TotalCold.ToString();
            fcTempIntervalTotalCold.IntervalId = fcTempIntervalTotalCold.ArrayIndex = fun.FCTempIntervals.Count;
            fun.Add(fcTempIntervalTotalCold);

            /*************TOTAL HOT *********************/
            var fcTempIntervalTotalHot = new FCTempInterval
            {
                BeginValue = CurrentFunction.Temperature.HighTemperatureAction.CurrentValue,
                EndValue = -1,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                Threshold = CurrentFunction.Temperature.HighTemperatureThreshold.CurrentValue,
            };
            // Total hot mirrors total cold but uses the high action and threshold with
            // higher_than.
            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                fcTempIntervalTotalHot.OnDelay = fcTempIntervalTotalHot.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }
            fcTempIntervalTotalHot.HysteresisValue = CurrentFunction.Temperature.Hysteresis.CurrentValue;
            fcTempIntervalTotalHot.ForceEvents = true;
            fcTempIntervalTotalHot.SystemName = IntervalSystemNames.TotalHot.ToString();
            fcTempIntervalTotalHot.IntervalId = fcTempIntervalTotalHot.ArrayIndex = fun.FCTempIntervals.Count;
            fun.Add(fcTempIntervalTotalHot);

            /*************ANTIFROST *********************/
            var fcTempIntervalAntiFrost = new FCTempInterval
            {
                Threshold = CurrentFunction.Temperature.LowTemperatureThreshold.CurrentValue,
                ComparatorType = FunctionConfigurationTagsContent.higher_than,
                HysteresisPercentage = 0,
            };
            if (CurrentFunction.Temperature.Delay.CurrentValue > 0)
            {
                fcTempIntervalAntiFrost.OnDelay = fcTempIntervalAntiFrost.OffDelay = CurrentFunction.Temperature.Delay.CurrentValue;
            }
            // Anti-frost reuses the low threshold but compares with higher_than and zero
            // hysteresis percentage, and it sets no begin or end value; it carries the NoINI
            // system name like the default interval.
            fcTempIntervalAntiFrost.IntervalId = fcTempIntervalAntiFrost.ArrayIndex = fun.FCTempIntervals.Count;
            fcTempIntervalAntiFrost.SystemName = IntervalSystemNames.NoINI.ToString();
            fun.Add(fcTempIntervalAntiFrost);
        }

        /// <summary>
        /// Builds the FN_MultiOuput function under MultipulseFxUId from the functions that consume
        /// this function's status signal. It creates a dimmer channel output, plus an optional
        /// static analogue value, for each active consumer, and an input link for each active
        /// FN__TempZone001. It also creates an FCOutput for each cool valve signal and each cool
        /// analogue output signal, adding these straight to Configuration.
        /// </summary>
        private void ManageMultiOptionFunction()
        {
            var multiUid = CurrentFunction.MultipulseFxUId;
            /********MULTILEVEL OPTION CONFIGURATION************/
            var zoneMultiLevelFun = new FCFunction(multiUid);
            zoneMultiLevelFun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var FCProperties = new FCPropertyFunction();

            /********************OutPuts    *********************/
            Manage_OutputsSignals(CurrentFunction.CoolOutput, 0, multiUid, FunctionConfigurationTagsContent.on_digital_output);
            // RangeOne and RangeTwo of the cool output item become the on and off delays.
            FCProperties.DelayOn = CurrentFunction.CoolOutput.RangeOne.CurrentValue;
            FCProperties.DelayOff = CurrentFunction.CoolOutput.RangeTwo.CurrentValue;

            /*****************DEFINE FCFUNCTION************/
            zoneMultiLevelFun.FCWindIntervals = null;
            zoneMultiLevelFun.FCLuxIntervals = null;
            zoneMultiLevelFun.DisplayName = CurrentFunction.RawFunction.Name;
            zoneMultiLevelFun.DebugName = ((AbstractElement)CurrentFunction.RawFunction).GetDebugName();
            zoneMultiLevelFun.ObjectFamily = FunctionConfigurationTagsContent.multi_output_function;
            zoneMultiLevelFun.PartNumber = zoneMultiLevelFun.PartNumberDisplay = "FN_MultiOuput";

            /*******************INPUTS - Dimmer Outputs ********/
            FCProperties.OscillatorType = null;
            FCProperties.ThresholdList = null;
            FCProperties.OscillatorParams = null;
            FCProperties.DimmerConnectedModule = null;
            IList<IFunction> functionTemperatureZone001List = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(CurrentFunction.SignalStatus);
            // j numbers the dimmer channel outputs from 1 and advances only when the consumer
            // carries a Cool_AnalogueOutput item.
            int j = 1;
            foreach (IFunction function in functionTemperatureZone001List)
            {
                if (function.IsActive)
                {
                    /**********FCDimmerChannelOutputFunction**********/
                    var fcdmOutput = new FCDimmerChannelOutputFunction();
                    fcdmOutput.ArrayIndex = j;
                    zoneMultiLevelFun.FCOutputFunctions.Add(fcdmOutput);
                    if (function.FunctionItems.ContainsKey(FnTemperatureZone001.FItems.Cool_AnalogueOutput.ToString()))
                    {
                        var consumedDim = function.FunctionItems[FnTemperatureZone001.FItems.Cool_AnalogueOutput.ToString()] as FunctionItemSignalWithTwoIntRange;
                        if (consumedDim != null)
                        {
                            /**** FCAnalogStaticOutput *********/
                            var staticOutMulti = new FCAnalogStaticOutput();
                            // The static output text pairs the channel index with the item's
                            // RangeOne, e.g. index 1 and RangeOne 80 give "1,80"; it is left out
                            // if the item is not a FunctionItemSignalWithTwoIntRange, though j
                            // still advances.
                            staticOutMulti.Value = j.ToString(CultureInfo.InvariantCulture)
                                                    + ","
                                                    + consumedDim.RangeOne.CurrentValue.ToString(CultureInfo.InvariantCulture);
                            FCProperties.add(staticOutMulti);
                        }
                        j++;
                    }
                }
            }
            zoneMultiLevelFun.FCProperties = FCProperties;

            /****************INPUTS - THERMOSTAT OUTPUTS ****************/
            int iMulti = 1;
            int iFcOutput = 1;
            int iAnalogFcOutput = 1;
            foreach (IFunction funInTemZone in functionTemperatureZone001List)
            {
                if (funInTemZone.IsActive)
                {
                    // Only active consumers that are Function instances with part number
                    // FN__TempZone001 get an input link, which reads their cool status on every
                    // change.
                    var ziFun = funInTemZone as Function;
                    if (ziFun != null)
                    {
                        if (ziFun.PartNumber == "FN__TempZone001")
                        {
                            var fcInputLink = new FCInputLink(funInTemZone.UId);
                            fcInputLink.DebugName = ((AbstractElement)funInTemZone).GetDebugName();
                            fcInputLink.UId = funInTemZone.UId;
                            fcInputLink.Index = iMulti;
                            fcInputLink.PartNumber = funInTemZone.PartNumber;
                            fcInputLink.PartNumberDisplay = funInTemZone.PartNumberDisplay;
                            fcInputLink.InputType = FunctionConfigurationTagsContent.digital_input;
                            fcInputLink.OutputType = FunctionConfigurationTagsContent.on_cool_status;
                            fcInputLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            zoneMultiLevelFun.Add(fcInputLink, funInTemZone.IsActive, false);
                            iMulti++;
                        }
                    }
                }
            }
            /**********FXSTATEOUTPUTS array index start on 1 and on 2*******/
            foreach (IFunction functionTempZone in functionTemperatureZone001List)
            {
                // Each active FN__TempZone001 is rebuilt as FnTemperatureZone001 so that its
                // CoolValveOutputs item can be read.
                if (functionTempZone.PartNumber == "FN__TempZone001")
                {
                    if (functionTempZone.IsActive)
                    {
                        var funTempZone001 = new FnTemperatureZone001(functionTempZone);
                        foreach (var item in funTempZone001.CoolValveOutputs.ConsumedSignals())
                        {
                            /********We take the signal****/
                            if (CurrentInstallation[item.SignalId] as Signal != null)
                            {
                                bool invertedSignal = false;
                                // Scans all options: the last Signal_Inverted option of boolean
                                // selection type decides, and without one the output is not
                                // inverted.
                                foreach (Option option in item.ConfiguredOptions)
                                {
                                    if (option.OptionFamily == OptionFamilies.Signal_Inverted)
                                    {
                                        if (option is OptionExclusiveSelectionValued<bool>)
                                        {
                                            invertedSignal = ((OptionExclusiveSelectionValued<bool>)option).SelectedValue;
                                        }
                                    }
                                }

                                // Each valve output is added directly to Configuration under
                                // multiUid with the digital output tag.
                                var fcOutput = new FCOutput(item, invertedSignal, iFcOutput, FunctionConfigurationTagsContent.on_digital_output, null, null, multiUid);
                                this.Configuration.Add(fcOutput);
                            }
                        }
                        // iFcOutput advances once per zone, not per valve signal, so all valves of
                        // one zone share the same output index.
                        iFcOutput++;
                    }
                }
            }

            /***********FCFUNCTION***************/
            this.Configuration.Add(zoneMultiLevelFun);

            /*******************Partnumber OUT - Multipulse Function with thermostat function output output------*/
            Manage_OutputsSignals(CurrentFunction.CoolOutput, 0, multiUid, FunctionConfigurationTagsContent.on_digital_output);
            Manage_OutputsSignals(CurrentFunction.CoolAnalogOutput, 0, multiUid, FunctionConfigurationTagsContent.on_analogue_output);

            /*******************INPUTS - Dimmer Outputs ********/
            foreach (var item in CurrentFunction.CoolAnalogOutput.ConsumedSignals())
            {
                // Analogue outputs are numbered only when the signal resolves and its provider is
                // active, so skipped signals leave no gap in iAnalogFcOutput.
                var signal = CurrentInstallation[item.SignalId] as Signal;
                if (signal != null)
                {
                    if (signal.Provider.IsActive)
                    {
                        bool invertedSignal = false;

                        foreach (Option option in item.ConfiguredOptions)
                        {
                            if (option.OptionFamily == OptionFamilies.Signal_Inverted)
                            {
                                if (option is OptionExclusiveSelectionValued<bool>)
                                {
                                    invertedSignal = ((OptionExclusiveSelectionValued<bool>)option).SelectedValue;
                                }
                            }
                        }

                        var fcOutput = new FCOutput(item, invertedSignal, iAnalogFcOutput, FunctionConfigurationTagsContent.on_analogue_output, null, null, multiUid);
                        this.Configuration.Add(fcOutput);
                        iAnalogFcOutput++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an FN_Math function under MathFxUId that reads every temperature signal found in
        /// the installation. It then links that function into fun through an input link with part
        /// number FN__AnalogComparator001, taking the average as the temperature input.
        /// </summary>
        private void ManageExternalComparatorForTemperatureSystemCool(FCFunction fun)
        {
            var comparatorId = CurrentFunction.MathFxUId;
            /********COMPARATOR MATH************/
            var mathFnComparator = new FCFunction(comparatorId);
            mathFnComparator.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var FCProperties = new FCPropertyFunction();

            /*****************DEFINE FCFUNCTION************/
            mathFnComparator.FCWindIntervals = null;
            mathFnComparator.FCLuxIntervals = null;
            mathFnComparator.DisplayName = CurrentFunction.RawFunction.Name;
            mathFnComparator.DebugName = ((AbstractElement)CurrentFunction.RawFunction).GetDebugName();
            mathFnComparator.ObjectFamily = FunctionConfigurationTagsContent.math_function;
            mathFnComparator.PartNumber = mathFnComparator.PartNumberDisplay = "FN_Math";

            /*****************InnerProperties************/
            FCProperties.OscillatorType = null;
            FCProperties.ThresholdList = null;
            FCProperties.OscillatorParams = null;
            FCProperties.DimmerConnectedModule = null;
            FCProperties.FCAnalogStaticOutputs = null;
            // The range is fixed at -50 to 150, and the offset is taken from the Antifreeze value.
            FCProperties.MinRange = -50;
            FCProperties.MaxRange = 150;
            FCProperties.InvalidStateValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            FCProperties.OffsetValue = CurrentFunction.Temperature.Antifreeze.CurrentValue;
            mathFnComparator.FCProperties = FCProperties;

            foreach (var item in CurrentFunction.Temperature.ConsumedSignals())
            {
                // Consumed items whose id does not resolve to a Signal are skipped and add no
                // link.
                var signal = CurrentInstallation[item.SignalId] as Signal;
                if (signal != null)
                {
                    var fcInputLink = new FCInputLink(signal.UId);
                    fcInputLink.DebugName = signal.GetDebugName();
                    fcInputLink.UId = signal.UId;
                    fcInputLink.PartNumber = signal.Provider.PartNumber;
                    fcInputLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                    // Each link is added with its signal provider's active state.
                    mathFnComparator.Add(fcInputLink, signal.Provider.IsActive, false);
                }
            }
            this.Configuration.Add(mathFnComparator);

            var fc_InComparator = new FCInputLink(comparatorId);
            fc_InComparator.DebugName = "Comparator___" + comparatorId.ToString(CultureInfo.InvariantCulture);
            fc_InComparator.UId = comparatorId;
            fc_InComparator.PartNumber = fc_InComparator.PartNumberDisplay = "FN__AnalogComparator001";
            fc_InComparator.OutputType = FunctionConfigurationTagsContent.on_average;
            fc_InComparator.InputType = FunctionConfigurationTagsContent.temperature;
            // The comparator link on the main function follows the raw function's active state
            // rather than the signal providers'.
            fun.Add(fc_InComparator, CurrentFunction.RawFunction.IsActive, false);
        }

        /// <summary>
        /// For each consumed signal that resolves to a Signal with no related signals, adds one
        /// input link to fun. When SetOptionSignalPushConsumedModeModalityStandard reports that a
        /// second link is needed, it adds a second link from the same signal, and the pair then
        /// gets turn_on and turn_off commands. Signals that have related signals are skipped.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent? functionConfigurationTagsContent = null, bool isStepTurnOnOffLight = false)
        {
            // Always false here; it is passed to GetOutputEventForCurrentSignal for every link.
            bool isTheSequence = false;
            foreach (var item in functionItemSignal.ConsumedSignals())
            {
                if (CurrentInstallation[item.SignalId] is Signal signal)
                {
                    if (signal.RelatedSignals.Count <= 0)
                    {
                        // Two links are created up front from the same signal UId; the second is
                        // used only if a second command is needed.
                        var inlinkFxStateSignalOne = new FCInputLink(signal.UId);
                        var inlinkFxStateSignalTwo = new FCInputLink(signal.UId);
                        inlinkFxStateSignalOne.DebugName = signal.GetDebugName();
                        inlinkFxStateSignalOne.UId = signal.UId;
                        ManageInlinkFxStateDiagnostic(inlinkFxStateSignalOne, item);
                        inlinkFxStateSignalOne.PartNumber = inlinkFxStateSignalOne.PartNumberDisplay = signal.Provider.PartNumber;
                        inlinkFxStateSignalOne.Inverted = ManageOptionInvertedForCurrentStep(item);
                        // Lux analogue signals get no output event.
                        if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux) { inlinkFxStateSignalOne.OutputEvent = GetOutputEventForCurrentSignal(item, isTheSequence); }
                        inlinkFxStateSignalOne.InputType = functionConfigurationTagsContent;
                        var twoInputLink = SetOptionSignalPushConsumedModeModalityStandard(inlinkFxStateSignalOne, item, inlinkFxStateSignalTwo);
                        inlinkFxStateSignalOne.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
                        GetInhibitionProperty(signal, inlinkFxStateSignalOne, signal.Provider.PartNumber);
                        fun.Add(inlinkFxStateSignalOne, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        if (twoInputLink)
                        {
                            ManageInlinkFxStateDiagnostic(inlinkFxStateSignalTwo, item);
                            // Commands are set only when a second link exists: the first link
                            // becomes turn_on and the second turn_off.
                            inlinkFxStateSignalOne.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                            inlinkFxStateSignalTwo.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                            inlinkFxStateSignalTwo.InputType = functionConfigurationTagsContent;
                            inlinkFxStateSignalTwo.Inverted = ManageOptionInvertedForCurrentStep(item);
                            inlinkFxStateSignalTwo.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(item);
                            GetInhibitionProperty(signal, inlinkFxStateSignalTwo, signal.Provider.PartNumber);
                            fun.Add(inlinkFxStateSignalTwo, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
