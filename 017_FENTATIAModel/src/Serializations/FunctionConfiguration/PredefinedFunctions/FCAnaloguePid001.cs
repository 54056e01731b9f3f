/*
 * Serializes an analogue PID predefined function into the function configuration. The constructor
 * registers the function's four input signal groups and its output signals through base-class
 * helpers, then calls Manage_Me. Manage_Me builds one FCFunction with identity fields, visible
 * diagnostic outputs, PID tuning values and input links, and adds it to Configuration. Analogue
 * inputs and the reset and disable inputs each have their own link builder; the second one turns
 * push-consumed options into input commands and events. Set-function signals go through a base
 * helper for external calendar steps, and calendar activity produces nothing.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using System.Globalization;
    using System.Linq;
    using Common;
    using Core;
    using Core.Functions;
    using Extensions;
    using Management.Common;
    using Management.ConsumedSignalsLinker;
    using Model.PredefinedFunctions;
    using Options;

    internal class FCAnaloguePid001 : FCPredefinedBaseFunction<FnAnaloguePid001>
    {
        /// <summary>
        /// Set once in the constructor, before Manage_Me runs.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        ///  Constructor, make the job
        /// </summary>
        public FCAnaloguePid001(FnAnaloguePid001 fnCounter, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnCounter, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;
            // Analogue input
            Manage_InputSignals(CurrentFunction.AnalogueSignals);
            // Reset
            Manage_InputSignals(CurrentFunction.ResetSignals);
            // Disable
            Manage_InputSignals(CurrentFunction.DisableSignals);
            // Set function
            Manage_InputSignals(CurrentFunction.SetFunctionSignals);

            // Ouput signals
            Manage_OutputsSignals(CurrentFunction.OutputSignals, on_pid_value: FunctionConfigurationTagsContent.on_pid_value);

            // Manage_Me runs inside the constructor, so building this object is what appends the
            // serialized function to Configuration; no separate call is needed afterwards.
            Manage_Me();
        }

        /// <summary>
        /// A no-op override: calendar activity options add nothing to the serialized PID function.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            // Nothing to do
        }

        /// <summary>
        /// Internal function, manage the serialization of current option
        /// </summary>
        protected override void Manage_Me()
        {
            // The serialized function is keyed by the raw function's UId, so its identity follows
            // the model function.
            var fun = new FCFunction(CurrentFunction.RawFunction.UId);

            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            var predef = new FCPropertyFunction();

            // Common
            fun.DisplayName = CurrentFunction.RawFunction.Name;
            // The relationship is taken from the first OutModbusValue signal the function
            // provides, so this relies on that direction being present with at least one signal.
            fun.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.OutModbusValue][0]);
            fun.SystemName = string.Empty;
            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);
            fun.DebugName = CurrentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.analogue_pid_function;
            // The same literal part number is used for both the stored and the displayed value.
            fun.PartNumber = fun.PartNumberDisplay = "FN__AnaloguePid001";

            // Flattens the provided signals of every direction key into one sequence and keeps
            // only those whose Direction is Diagnostic.
            foreach (var diag in CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany(key => CurrentFunction.RawFunction.ProvidedSignals[key]).Where(k => k.Direction == SignalDirections.Diagnostic))
            {
                // Diagnostics hidden from the user produce no additional output.
                if (diag.Visibility != Visibilities.HiddenToTheUser)
                {
                    var counter = new FCAdditionalOutput();
    
                    counter.UniqueId = diag.UId.ToString();
                    counter.DebugName = diag.Name.XmlEncode();
                    counter.OutputType = GetOutputTypeForFunctionState(diag as Signal).ToString();
                    // Only the two PID work modes add an output, PID value as counter1 and PID
                    // input value as counter2; any other visible diagnostic gets an
                    // FCAdditionalOutput built but never added.
                    switch (diag.CurrentWorkMode)
                    {
                        case SignalModalities.Status_Fx_Predefined_Analogue_Pid_value:
                           
                            counter.Relationship = "counter1";
                            counter.SystemName = string.Empty;
                            //Add the current Counter Output
                            fun.Add(counter);
                            break;
                        case SignalModalities.Status_Fx_Predefined_Analogue_Pid_input_value:
   
                            counter.Relationship = "counter2";
                            counter.SystemName = string.Empty;
                            //Add the current Counter Output
                            fun.Add(counter);
                            break;

                    }
                }
            }

            // Specific
            predef.DimmerConnectedModule = null;
            // A work mode outside these four cases leaves WorkinMode untouched.
            switch (CurrentFunction.PidOptions.PidWorkMode)
            {
                case PidWorkMode.Ascending:
                    predef.WorkinMode = FunctionConfigurationTagsContent.ascending;
                    break;
                case PidWorkMode.Descending:
                    predef.WorkinMode = FunctionConfigurationTagsContent.descending;
                    break;
                case PidWorkMode.BalancedAscending:
                    predef.WorkinMode = FunctionConfigurationTagsContent.balanced_ascending;
                    break;
                case PidWorkMode.BalancedDescending:
                    predef.WorkinMode = FunctionConfigurationTagsContent.balanced_descending;
                    break;
            }


            // Each PID parameter is copied from the CurrentValue of its option; LimitInt becomes
            // PidMaxIntegralTerm, DefaultOut becomes DefaultValue, and MinOut and MaxOut become
            // MinRange and MaxRange.
            predef.PidSetpoint = CurrentFunction.PidOptions.SetpointValue.CurrentValue;
            predef.Band = CurrentFunction.PidOptions.Band.CurrentValue;
            predef.PidOffsetIn = CurrentFunction.PidOptions.InputOffset.CurrentValue;
            predef.DefaultValue = CurrentFunction.PidOptions.DefaultOut.CurrentValue;
            predef.MinRange = CurrentFunction.PidOptions.MinOut.CurrentValue;
            predef.MaxRange = CurrentFunction.PidOptions.MaxOut.CurrentValue;
            predef.PidSamplingTime = CurrentFunction.PidOptions.SamplingTime.CurrentValue;
            predef.PidKp = CurrentFunction.PidOptions.ProportionalCoefficient.CurrentValue;
            predef.PidKi = CurrentFunction.PidOptions.IntegralCoefficient.CurrentValue;
            predef.PidMaxIntegralTerm = CurrentFunction.PidOptions.LimitInt.CurrentValue;
            predef.PidKd = CurrentFunction.PidOptions.DerivativeCoefficient.CurrentValue;

            // Ramp, filter, curve and offset properties are cleared to null for this function.
            predef.RampStartTime = null;
            predef.RampStopTime = null;
            predef.Filter = null;
            predef.CurvePoints = null;
            predef.OffsetList = null;

            // The properties are attached only after every field above is filled.
            fun.FCProperties = predef;

            // Inlinks
            Manage_InputLinkDefault(fun, CurrentFunction.AnalogueSignals);
            // Reset and disable share one builder and differ only in the InputType tag written on
            // each link.
            Manage_InputLinkResetDisable(fun, CurrentFunction.ResetSignals, FunctionConfigurationTagsContent.reset);
            Manage_InputLinkResetDisable(fun, CurrentFunction.DisableSignals, FunctionConfigurationTagsContent.disable);
            // Set-function signals go through the external calendar step helper, with the raw
            // function's part number passed along.
            ManageInputLinkForExternalCalendarForPredefinedStep(fun, CurrentFunction.SetFunctionSignals, null, CurrentFunction.RawFunction.PartNumber);

            // Good? Add!
            Configuration.Add(fun);
        }

        /// <summary>
        /// Builds one or two input links per consumed reset or disable signal. Base helpers first
        /// give defaults for inversion, event and output number. The push-consumed option, if any,
        /// then refines OutputEvent and InputCommand in two passes: pulse length first, then
        /// command mode, and the second pass may overwrite the event chosen by the first. Example:
        /// a level option yields a turn_on link on rising and a turn_off link on falling, so one
        /// signal adds two links.
        /// </summary>
        private void Manage_InputLinkResetDisable(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var i in functionItemSignal.ConsumedSignals())
            {
                // A consumed id that does not resolve to a Signal is skipped, as in
                // Manage_InputLinkDefault.
                var signal = CurrentInstallation[i.SignalId] as Signal;
                if (signal == null)
                {
                    continue;
                }
                var inLink = new FCInputLink(signal.UId);
                // The second link is added only when the push option is in level mode.
                var inLink2 = new FCInputLink(signal.UId);

                inLink.DebugName = signal.GetDebugName();
                inLink.UId = signal.UId;
                ManageInlinkFxStateDiagnostic(inLink, i);
                inLink.PartNumber = signal.Provider.PartNumber;
                inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;
                // Defaults from the base helpers; the option handling below may replace the event.
                inLink.Inverted = ManageOptionInvertedForCurrentStep(i);
                inLink.OutputEvent = GetOutputEventForCurrentSignal(i);
                
                inLink.InputType = functionConfigurationTagsContent;
                inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(i);
                
                //Option Push Consumed
                var optForFive = i.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
                if (optForFive != null)
                {
                    // Refreshed before any of its flags are read below.
                    optForFive.UpdateElementForShortPulseDisabled();
                    // The pulse-length choice applies only while short/long/very-long handling is
                    // enabled. Keypad bell and lock signals always fall back to on_rising instead
                    // of a pulse event. Example: IsLong on a keypad lock gives on_rising; on any
                    // other work mode it gives on_long_pulse.
                    if (optForFive.IsShort == true && optForFive.IsShortLongVeryLongEnabled)
                    {
                        if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                        else
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                        }
                    }
                    else if (optForFive.IsShortRise == true && optForFive.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else if (optForFive.IsLong == true && optForFive.IsShortLongVeryLongEnabled)
                    {
                        if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                        else
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                        }
                    }
                    else if (optForFive.IsVeryLong == true && optForFive.IsShortLongVeryLongEnabled)
                    {
                        if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                        else
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                        }
                    }

                    // Level mode overrides whatever event the pulse pass picked, forcing on_rising
                    // for the turn_on link.
                    if (optForFive.IsLevel == true)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;

                        ManageInlinkFxStateDiagnostic(inLink2, i);
                        inLink2.Inverted = ManageOptionInvertedForCurrentStep(i);
                        inLink2.InputType = functionConfigurationTagsContent;
                        inLink2.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        inLink2.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                        inLink2.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(i);
                        
                        // Inhibition is applied and the turn_off link added before the primary
                        // link, so it precedes it in the function's link order.
                        GetInhibitionProperty(signal, inLink2, signal.Provider.PartNumber);
                        fun.Add(inLink2, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                    }
                    else if (optForFive.IsToggle == true)
                    {
                        // Toggle, turn-on and turn-off keep a pulse event when pulse handling is
                        // enabled and otherwise fall back to an edge: rising for toggle and on,
                        // falling for off.
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();

                        if (!optForFive.IsShortLongVeryLongEnabled)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                    }
                    else if (optForFive.IsEventOn == true)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();

                        if (!optForFive.IsShortLongVeryLongEnabled)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                    }
                    else if (optForFive.IsEventOff == true)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                         if (!optForFive.IsShortLongVeryLongEnabled)
                        {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                        }
                    }
                    else if (optForFive.IsEveryChange == true)
                    {
                        // Every-change mode toggles on each change of the input, whatever the
                        // pulse pass chose.
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    }
                }
                // Reached for every resolved signal, whether or not a push option exists, so each
                // one adds at least its primary link.
                GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);
                fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
            }

        }

        /// <summary>
        /// Builds one input link per consumed analogue signal. Signals that do not resolve to a
        /// Signal in the installation are skipped. The event comes from the base helper, then is
        /// adjusted by work mode and direction before inhibition is applied and the link is added.
        /// </summary>
        private void Manage_InputLinkDefault(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            foreach (var i in functionItemSignal.ConsumedSignals())
            {
                var signal = CurrentInstallation[i.SignalId] as Signal;

                if (signal != null)
                {
                    // Signals with related signals are skipped, except room and system temperature
                    // inputs, which are linked even when related signals exist.
                    if (signal.RelatedSignals.Count > 0 && signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Temp_Room && signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Temp_System)
                    {
                        continue;
                    }

                    var inLink = new FCInputLink(signal.UId);

                    inLink.DebugName = signal.GetDebugName();
                    inLink.UId = signal.UId;
                    ManageInlinkFxStateDiagnostic(inLink, i);
                    inLink.PartNumber = signal.Provider.PartNumber;
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;

                    //Option Inverted
                    inLink.Inverted = ManageOptionInvertedForCurrentStep(i);

                    // Lux inputs keep the link's default OutputEvent instead of the one derived
                    // from the consumed signal.
                    if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Lux)
                    {
                        inLink.OutputEvent = GetOutputEventForCurrentSignal(i);
                    }

                    // State and diagnostic sources are forced to on_rising unless the derived
                    // event is on_level. Example: a state signal whose helper returns on_falling
                    // ends up with on_rising.
                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        if (inLink.OutputEvent != FunctionConfigurationTagsContent.on_level)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        }
                    }

                    // Add the output number if the signal is in multioutput function
                    inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(i);

                    //Option InhibitionReset
                    GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);

                    // The provider's IsActive flag and whether the signal is a simple Dupline one
                    // are passed along with the link.
                    fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }

        /// <summary>
        /// Sets the option signal counter fx consumed mode.
        /// </summary>
        /// <returns>The option signal counter fx consumed mode.</returns>
        /// <param name="inLink">In link.</param>
        /// <param name="conSig">Con sig.</param>
        protected OptionSignalCounterFxConsumedMode SetOptionSignalCounterFxConsumedMode(FCInputLink inLink, FunctionItemSignalConsumed conSig)
        {
            // Looks up the counter consumed-mode option configured on conSig and returns it, or
            // null when there is none; more than one such option makes SingleOrDefault throw.
            return conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_CounterFxConsumedMode) as OptionSignalCounterFxConsumedMode;
        }
    }
}
