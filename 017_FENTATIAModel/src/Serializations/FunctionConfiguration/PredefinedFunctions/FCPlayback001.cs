/*
 * Builds the function-configuration entries for a playback function. The constructor registers the
 * play/stop, stop-automation and override inputs at low priority and the feedback outputs, and
 * adds the calendar when the scheduler has activities. It then calls Manage_Me, which assembles a
 * single FCFunction and adds it to Configuration. That FCFunction carries the visible diagnostic
 * outputs, the monitored output signals, the step and calendar links, an optional autoreset delay
 * and one input link per command role. Manage_Me also records the functions behind the monitored
 * State signals in a static dictionary shared through DeserializationHelper. A play/stop input can
 * produce two links when its push mode asks for every change.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using System;
    using System.Linq;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Management.Common;
    using FENTATIA.Model.Management.ConsumedSignalsLinker;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using POR = FENTATIA.Model.PredefinedFunctions;
    using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
    using FENTATIA.Model.Interfaces;

    /// <summary>
    /// Only the calendar activity mapping and Manage_Me are overridden; everything else comes from
    /// FCPredefinedBaseFunction and is driven from the constructor.
    /// </summary>
    internal class FCPlayback001 : FCPredefinedBaseFunction<POR.FnPlayback001>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Index into the State signals provided by the raw function; the relationship of the whole
        /// function is taken from the signal at this position, so at least one State signal must
        /// exist.
        /// </summary>
        private const int STARTINDEXNUMBER = 0;

        /// <summary>
        /// Gets or sets the sequence used buffer.
        /// </summary>
        /// <value>NeedXmlComment</value>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        /// <summary>
        /// The order matters: input, output and calendar registration run before Manage_Me, which
        /// finishes by adding the assembled function to Configuration.
        /// </summary>
        public FCPlayback001(POR.FnPlayback001 fnPlayback, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnPlayback, config, autoBuffer)
        {
            this.SequenceUsedBuffer = _sequenceUsedBuffer;

            // Play/stop, stop automation and both overrides are all scheduled at low priority with
            // the same flag, so they are handled alike by the base class.
            this.Manage_InputSignals(this.CurrentFunction.PlayStop, false, SchedulerPriority.LOW_PRIORITY);
            this.Manage_InputSignals(this.CurrentFunction.StopAutomation, false, SchedulerPriority.LOW_PRIORITY);
            this.Manage_InputSignals(this.CurrentFunction.OverrideOn, false, SchedulerPriority.LOW_PRIORITY);
            this.Manage_InputSignals(this.CurrentFunction.OverrideOff, false, SchedulerPriority.LOW_PRIORITY);

            // Feedback is the only output group registered here; the monitored Outputs are linked
            // later as inputs in Manage_InputLink.
            this.Manage_OutputsSignals(this.CurrentFunction.Feedback);

            // Calendar
            if (this.CurrentFunction.Scheduler.Activities.Count > 0)
            {
                // Skipped when the scheduler has no activities, which matches the calendar input
                // link added at the end of Manage_Me.
                this.Manage_CalendarLowPriority(this.CurrentFunction.Scheduler, null, this.CurrentFunction.RawFunction.PartNumber, false);
            }

            // me (must be called at the end)
            this.Manage_Me();
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Ons the manage calendar activity.
        /// </summary>
        /// <param name="optionActivity">The option activity.</param>
        /// <param name="serializedActivity">The serialized activity.</param>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            // Begin Fade
            if (optionActivity.Raise.CurrentValue == 0)
            {
                // Each fade flag is reduced to 0 or 1: zero gives 0 and any positive value gives
                // 1, e.g. Raise 5 gives BeginValue 1. A negative value matches neither test and
                // leaves the field as it was.
                serializedActivity.BeginValue = 0;
            }

            if (optionActivity.Raise.CurrentValue > 0)
            {
                serializedActivity.BeginValue = 1;
            }

            // End Fade
            if (optionActivity.Fall.CurrentValue == 0)
            {
                // Fall maps to EndValue by the same zero/positive rule as Raise.
                serializedActivity.EndValue = 0;
            }

            if (optionActivity.Fall.CurrentValue > 0)
            {
                serializedActivity.EndValue = 1;
            }

            // Loop Fade
            if (optionActivity.Steady.CurrentValue == 0)
            {
                // Steady maps to ThroughDisable by the same rule.
                serializedActivity.ThroughDisable = 0;
            }

            if (optionActivity.Steady.CurrentValue > 0)
            {
                serializedActivity.ThroughDisable = 1;
            }
        }

        /// <summary>
        /// Manages this instance (called at the end).
        /// </summary>
        protected override void Manage_Me()
        {
            // The function is keyed by the raw function's UId, and its location id is formatted
            // with the invariant culture so the text does not depend on machine settings.
            FCFunction fun = new FCFunction(this.CurrentFunction.RawFunction.UId);
            fun.LocationId = this.CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            FCPropertyFunction fcProperties = new FCPropertyFunction();

            fun.DisplayName = this.CurrentFunction.RawFunction.Name;
            // An empty State list at STARTINDEXNUMBER would fail here before anything is added to
            // Configuration.
            fun.Relationship = FCPredefinedBaseFunction<POR.FnPlayback001>.FileSerializationHelper.GetRelationship(this.CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.State][STARTINDEXNUMBER]);
            fun.SystemName = string.Empty;
            fun.DebugName = this.CurrentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.playback_function;
            // Display and real part number both get the same fixed value, whatever the raw
            // function's own part number is.
            fun.PartNumber = fun.PartNumberDisplay = "FN__SimulatedHabitation001";

            // loop diag for simulation
            foreach (var item in this.CurrentFunction.RawFunction.ProvidedSignals.Keys.SelectMany((key) => this.CurrentFunction.RawFunction.ProvidedSignals[key]).Where((k) => k.Direction == SignalDirections.Diagnostic))
            {
                // Diagnostic signals hidden from the user are skipped, even when their work mode
                // would match below.
                if (item.Visibility != Visibilities.HiddenToTheUser)
                {
                    // An output is built for every visible diagnostic, but only the three work
                    // modes in the switch add it to the function; any other mode drops it.
                    FCAdditionalOutput addOut = new FCAdditionalOutput();
                    addOut.UniqueId = item.UId.ToString();
                    addOut.DebugName = (item.Name).XmlEncode();

                    // The output type is computed for each visible diagnostic before its work mode
                    // is checked, so it runs even for outputs that are then dropped.
                    addOut.OutputType = this.GetOutputTypeForFunctionState(item as Signal).ToString();

                    switch (item.CurrentWorkMode)
                    {
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                            // All three cases fill the output the same way: a relationship from
                            // the signal and an empty system name.
                            addOut.Relationship = FileSerializationHelper.GetRelationship(item);
                            addOut.SystemName = string.Empty;
                            fun.Add(addOut);
                            break;
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive_Playback:
                            addOut.Relationship = FileSerializationHelper.GetRelationship(item);
                            addOut.SystemName = string.Empty;
                            fun.Add(addOut);
                            break;
                        case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive_Playback:
                            addOut.Relationship = FileSerializationHelper.GetRelationship(item);
                            addOut.SystemName = string.Empty;
                            fun.Add(addOut);
                            break;
                    }
                }
            }

            // The monitored Outputs are linked as monitored-signal inputs so the playback can read
            // them.
            this.Manage_InputLink(fun, this.CurrentFunction.Outputs);

            // step
            this.ManageInputLinkForExternalCalendarForPredefinedStep(fun, this.CurrentFunction.FunctionStateSetNumber, this.CurrentFunction.Scheduler, this.CurrentFunction.RawFunction.PartNumber, false);

            // delay
            if (this.CurrentFunction.StopAutomation.ConsumedSignalsCount() > 0 && this.CurrentFunction.StopAutomation.RangeOne.CurrentValue != 0)
            {
                // Created only when stop automation has at least one consumed signal and a nonzero
                // RangeOne; the value is multiplied by 60, e.g. 5 becomes 300.
                FCAutoresetDelayFunction fcAutoresetDelay = new FCAutoresetDelayFunction();
                fcAutoresetDelay.AutomationInputs = this.CurrentFunction.StopAutomation.RangeOne.CurrentValue * 60;
                fun.AutoresetDelays = fcAutoresetDelay;
            }

            // The properties carry no dimmer module for playback.
            fcProperties.DimmerConnectedModule = null;

            fun.FCProperties = fcProperties;

            // Each command group gets its own role tag; the two overrides share one helper and
            // differ only by tag.
            this.Manage_InputLinkStartStop(fun, this.CurrentFunction.PlayStop, FunctionConfigurationTagsContent.play_stop);
            this.Manage_EnableAutomatismInputLink(fun, this.CurrentFunction.StopAutomation, FunctionConfigurationTagsContent.disable_automation);
            this.Manage_OverridesInputLink(fun, this.CurrentFunction.OverrideOn, FunctionConfigurationTagsContent.override_high);
            this.Manage_OverridesInputLink(fun, this.CurrentFunction.OverrideOff, FunctionConfigurationTagsContent.override_low);

            // Specific behaviour : recherche des fonctions dans les outputs
            foreach (var item in this.CurrentFunction.Outputs.ConsumedSignals())
            {
                // Only State signals whose provider is a Function are recorded, keyed by that
                // function's UId. Because the dictionary is static, entries outlive this instance,
                // and a duplicate UId keeps the first name.
                Signal signal = this.CurrentInstallation[item.SignalId] as Signal;
                if (signal != null && signal.Direction == SignalDirections.State)
                {
                    Function fx = signal.Provider as Function;
                    if (fx != null && !DeserializationHelper.DictionaryForBackupPlaybackInSerializzation.ContainsKey(fx.UId))
                    {
                        DeserializationHelper.DictionaryForBackupPlaybackInSerializzation.Add(fx.UId, fx.Name);
                    }
                }
            }

            // Calendar
            if (this.CurrentFunction.Scheduler.Activities.Count > 0)
            {
                // Uses the same activity-count condition as the constructor, so the calendar link
                // appears only together with the registered calendar.
                this.Manage_InputLinkForCalendar(fun, this.CurrentFunction.Scheduler, FunctionConfigurationTagsContent.calendar);
            }

            // Lux intervals are always cleared for playback.
            fun.FCLuxIntervals = null;

            // The function is added once, after every link, delay and property has been set on it.
            this.Configuration.Add(fun);
        }

        /// <summary>
        /// manage input for functions, not signals
        /// </summary>
        /// <param name="fun">current fun</param>
        /// <param name="functionItemSignal">signal container</param>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            // Null lookups and signals that have related signals are skipped, so only standalone
            // signals become links.
            foreach (var item in functionItemSignal.ConsumedSignals())
            {
                Signal signal = this.CurrentInstallation[item.SignalId] as Signal;
                if (signal != null && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(signal.UId);
                    inLink.DebugName = signal.GetDebugName();
                    inLink.UId = signal.UId;
                    inLink.InputType = FunctionConfigurationTagsContent.monitored_signal;

                    // Fills the state or diagnostic details from the consumed signal before the
                    // part numbers are copied from the provider.
                    ManageInlinkFxStateDiagnostic(inLink, item);

                    // local option
                    inLink.PartNumber = signal.Provider.PartNumber;
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay;

                    this.GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);

                    // The provider's active state and the simple-Dupline check go to the add call
                    // along with the link.
                    fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }

        /// <summary>
        /// Builds the turn-on link for every standalone consumed signal and, when the push mode
        /// requires it, a second turn-off link.
        /// </summary>
        private void Manage_InputLinkStartStop(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            // Always false here, so the output event is never computed in multigate mode.
            bool isMultigate = false;

            foreach (var item in functionItemSignal.ConsumedSignals())
            {
                Signal signal = this.CurrentInstallation[item.SignalId] as Signal;
                if (signal != null && signal.RelatedSignals.Count <= 0)
                {
                    // Both links are created up front because the push-mode helper may write into
                    // the turn-off link; that link is added only when the helper returns true.
                    FCInputLink inLinkTurnOn = new FCInputLink(signal.UId);
                    FCInputLink inLinkTurnOff = new FCInputLink(signal.UId);
                    inLinkTurnOn.DebugName = signal.GetDebugName();
                    inLinkTurnOn.UId = signal.UId;

                    // local option
                    ManageInlinkFxStateDiagnostic(inLinkTurnOn, item);
                    inLinkTurnOn.PartNumber = signal.Provider.PartNumber;
                    inLinkTurnOn.PartNumberDisplay = signal.Provider.PartNumberDisplay;

                    inLinkTurnOn.Inverted = this.ManageOptionInvertedForCurrentStep(item);
                    // This event is only a default; the helper on the next line can overwrite it
                    // according to the push mode.
                    inLinkTurnOn.OutputEvent = this.GetOutputEventForCurrentSignal(item, isMultigate);
                    inLinkTurnOn.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(item);
                    bool hasToGenerateSecondLink = this.SetOptionSignalPushConsumedModeModalityForStartPlayback(inLinkTurnOn, item, functionConfigurationTagsContent, inLinkTurnOff);

                    this.GetInhibitionProperty(signal, inLinkTurnOn, signal.Provider.PartNumber);

                    fun.Add(inLinkTurnOn, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));

                    if (hasToGenerateSecondLink)
                    {
                        // The turn-off link repeats the turn-on setup, then forces a stop input on
                        // the falling edge. The output event set just before is therefore
                        // overwritten, and the toggle command set by the helper is kept.
                        ManageInlinkFxStateDiagnostic(inLinkTurnOff, item);
                        inLinkTurnOff.Inverted = this.ManageOptionInvertedForCurrentStep(item);
                        inLinkTurnOff.OutputEvent = this.GetOutputEventForCurrentSignal(item, isMultigate);
                        inLinkTurnOff.InputType = FunctionConfigurationTagsContent.stop;
                        inLinkTurnOff.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                        inLinkTurnOff.OutputNumber = this.GetOutputNumberForFunctionStateIfMultigate(item);

                        this.GetInhibitionProperty(signal, inLinkTurnOff, signal.Provider.PartNumber);

                        fun.Add(inLinkTurnOff, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                    }
                }
            }
        }

        /// <summary>
        /// Maps the push-mode option of a consumed signal onto the link's event, input type and
        /// command, and returns whether a separate falling-edge stop link is needed.
        /// </summary>
        private bool SetOptionSignalPushConsumedModeModalityForStartPlayback(FCInputLink inLink, ConsumedSignal.ConsumedSignalObject conSig, FunctionConfigurationTagsContent functionConfigurationTagsContent, FCInputLink inLinkForLevel)
        {
            // SingleOrDefault throws if a signal carries more than one push-mode option; when
            // there is none, the else branch is taken.
            OptionSignalPushConsumedMode optOrderType = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
            if (optOrderType != null)
            {
                // The option state is refreshed first, because the short-pulse setting affects the
                // flags read below.
                optOrderType.UpdateElementForShortPulseDisabled();
                // The first matching flag wins. The short, long, very long and short-rise pulses
                // apply only when short/long/very-long is enabled; if nothing matches, the
                // caller's event stays.
                if (optOrderType.IsShort && optOrderType.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                }
                else if (optOrderType.IsLong && optOrderType.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                }
                else if (optOrderType.IsVeryLong && optOrderType.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                }
                else if (optOrderType.IsShortRise && optOrderType.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (optOrderType.IsEventOn)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (optOrderType.IsEventOff)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }
                else if (optOrderType.IsEveryChange)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (optOrderType.IsToggle)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }

                // A second chain sets the input role. Toggle is checked before level, and level
                // replaces any event chosen above with every-change.
                if (optOrderType.IsToggle)
                {
                    inLink.InputType = FunctionConfigurationTagsContent.play_stop;
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                }
                else if (optOrderType.IsLevel)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                    inLink.InputType = FunctionConfigurationTagsContent.play_stop;
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                }
                else if (optOrderType.IsEventOn)
                {
                    inLink.InputType = FunctionConfigurationTagsContent.play;
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                }
                else if (optOrderType.IsEventOff)
                {
                    inLink.InputType = FunctionConfigurationTagsContent.stop;
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                }
                else if (optOrderType.IsEveryChange)
                {
                    // Every-change splits one input into two links: play on the rising edge and
                    // stop on the falling edge, both with the toggle command.
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();

                    inLink.InputType = FunctionConfigurationTagsContent.play;
                    inLinkForLevel.InputType = FunctionConfigurationTagsContent.stop;

                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    inLinkForLevel.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }
            }
            else
            {
                // With no push-mode option, a level event becomes every-change and the input
                // toggles play/stop.
                if (inLink.OutputEvent == FunctionConfigurationTagsContent.on_level)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }

                inLink.InputType = FunctionConfigurationTagsContent.play_stop;
            }

            // True only when an option exists and asks for every change, which is exactly the case
            // where the second link was filled in.
            return optOrderType != null && optOrderType.IsEveryChange;
        }

        #endregion METHODS
    }
}
