/*
 * Serializes a timer function as an oscillator entry in the function configuration. The
 * constructor stores the sequence buffer and passes the Start, Stop and StartStop input signals
 * and the outputs to the base class handlers. It then calls Manage_Me, which builds an FCFunction
 * with a fixed oscillator type whose on and off times come from the two timeout ranges. Manage_Me
 * adds sequence and input links to that function and appends it to the shared Configuration. Start
 * and Stop links take their command and event from each signal's push-consumed-mode option, while
 * StartStop links get a start_stop command on every change.
 */
using System;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Serializer for FnTimer002; the serialized function is added to the configuration during
    /// construction, so callers only need to create an instance.
    /// </summary>
    class FCTimer002 : FCPredefinedBaseFunction<FnTimer002>
    {
        /// <summary>
        /// Sequence buffer from the caller, read by Manage_Me when sequence input links are added;
        /// it has to be set before Manage_Me runs.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        public FCTimer002(FnTimer002 fnTimer, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
           : base(fnTimer
                    , config
                    , autoBuffer)
        {
            // Assigned before any Manage_ call because Manage_Me, run at the end of this
            // constructor, passes this buffer to ManageInLinkForSequence; assigning it later would
            // hand that call null.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            //from the abstract constructor
            Manage_InputSignals(base.CurrentFunction.Start, false);
            Manage_InputSignals(base.CurrentFunction.Stop, false);
            Manage_InputSignals(base.CurrentFunction.StartStop, false);

            Manage_OutputsSignals(base.CurrentFunction.Outputs);

            // Runs last, so the input and output signal handling above has already happened when
            // the function entry and its links are built.
            Manage_Me();
        }

        /// <summary>
        /// Builds one FCFunction for this timer and adds it to Configuration, in this order:
        /// identity and names, fixed oscillator properties, properties attached to the function,
        /// then sequence, Start, Stop and StartStop input links.
        /// </summary>
        protected override void Manage_Me()
        {
            FCFunction fun = new FCFunction(base.CurrentFunction.RawFunction.UId);
            // Invariant culture keeps the numeric location id formatted the same whatever the
            // machine's locale.
            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            FCPropertyFunction fProp = new FCPropertyFunction();
            fun.DisplayName = CurrentFunction.RawFunction.Name;
            // Indexes the first OUT signal of the raw function, so the function must provide at
            // least one output signal; the relationship is derived from that signal alone.
            fun.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.OUT][0]);

            // the Debug name (the human name)
            fun.DebugName = CurrentFunction.RawFunction.GetDebugName();

            fun.ObjectFamily = FunctionConfigurationTagsContent.digital_timer_function;

            // The part number and its display form get the same fixed literal for this timer type.
            fun.PartNumber = fun.PartNumberDisplay = "FN__Timer002".ToString();

            fProp.DimmerConnectedModule = null;

            // Type and trigger are fixed here, oscillator triggered on every change, whatever the
            // Delay, Recycler or Interval settings hold.
            fProp.Type = FunctionConfigurationTagsContent.oscillator;

            fProp.TriggerType = FunctionConfigurationTagsContent.on_every_change;

            //Start With On
            if (CurrentFunction.Settings.StartWithOn.CurrentValue == true)
            {
                // The start state is written as the integer 1 or 0, not as a boolean.
                fProp.StartStateOn = 1;
            }
            else
            {
                fProp.StartStateOn = 0;
            }

            //Couper
            if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeTwo.CurrentValue) == 0)
            {
                // A zero off time is written as 1, so the serialized off time is never 0; for
                // example RangeTwo 0 gives TimeOff 1 and RangeTwo 5 gives TimeOff 5. Only exactly
                // zero is replaced, so negative values pass through unchanged.
                fProp.TimeOff = 1;
            }
            else
            {
                fProp.TimeOff = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeTwo.CurrentValue);
            }

            //Cadencer
            if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue) == 0)
            {
                // The on time from RangeOne follows the same rule: 0 becomes 1, and any other
                // value, such as 3, is kept as it is.
                fProp.TimeOn = 1;
            }
            else
            {
                fProp.TimeOn = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue);
            }

            // No ramp start or stop time is written for this timer.
            fProp.RampStartTime = null;
            fProp.RampStopTime = null;

            // The properties are attached before any link is added; the links go onto fun itself.
            fun.FCProperties = fProp;

            // Sequence links are added first, then Start, Stop and StartStop, in that order.
            ManageInLinkForSequence(fun, SequenceUsedBuffer);

            // Start and Stop links get their command and trigger event from each signal's
            // push-consumed-mode option, not from the group they come from.
            Manage_InputLink(fun, base.CurrentFunction.Start, FunctionConfigurationTagsContent.start, false);
            Manage_InputLink(fun, base.CurrentFunction.Stop, FunctionConfigurationTagsContent.stop, false);

            // StartStop links skip the push mode lookup and get start_stop on every change.
            Manage_InputLinkStartStop(fun, base.CurrentFunction.StartStop);

            //we want to keep this empty, else the function would behave badly
            fun.FCLuxIntervals = null;

            //add the serialized function to the configuration
            Configuration.Add(fun);
        }

        /// <summary>
        /// Sets timer properties from the settings in a fixed order: delay, then recycler as
        /// oscillator, then interval. The first enabled setting wins and returns; if none is true,
        /// fProp is left unchanged. Example: DelayOnDelayOff and Interval both true give the delay
        /// type, with DelayOn from RangeOne and DelayOff from RangeTwo.
        /// </summary>
        void CreateTimerModality(FCPropertyFunction fProp)
        {
            if (CurrentFunction.Settings.DelayOnDelayOff.CurrentValue == true)
            {
                fProp.Type = FunctionConfigurationTagsContent.delay;

                // Delay values are copied as they are, without the zero-to-one substitution used
                // by the other modes.
                fProp.DelayOn = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue);
                fProp.DelayOff = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeTwo.CurrentValue);
                return;
            }

            if (CurrentFunction.Settings.Recycler.CurrentValue == true)
            {
                fProp.Type = FunctionConfigurationTagsContent.oscillator;
                fProp.TriggerType = FunctionConfigurationTagsContent.on_every_change;

                //Start With On
                if (CurrentFunction.Settings.StartWithOn.CurrentValue == true)
                {
                    fProp.StartStateOn = 1;
                }
                else
                {
                    fProp.StartStateOn = 0;
                }

                //Couper
                if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeTwo.CurrentValue) == 0)
                {
                    fProp.TimeOff = 1;
                }
                else
                {
                    fProp.TimeOff = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeTwo.CurrentValue);
                }

                //Cadencer
                if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue) == 0)
                {
                    fProp.TimeOn = 1;
                }
                else
                {
                    fProp.TimeOn = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue);
                }
                return;
            }

            if (CurrentFunction.Settings.Interval.CurrentValue == true)
            {
                fProp.Type = FunctionConfigurationTagsContent.interval;

                // The trigger follows the same first-true order, rising, then falling, then every
                // change; if none of the three is set, TriggerType keeps the value fProp already
                // had.
                if (CurrentFunction.Settings.EOnOption.CurrentValue == true)
                {
                    fProp.TriggerType = FunctionConfigurationTagsContent.on_rising;
                }
                else if (CurrentFunction.Settings.EOffOption.CurrentValue == true)
                {
                    fProp.TriggerType = FunctionConfigurationTagsContent.on_falling;
                }
                else if (CurrentFunction.Settings.EOffOnOption.CurrentValue == true)
                {
                    fProp.TriggerType = FunctionConfigurationTagsContent.on_every_change;
                }

                if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue) == 0)
                {
                    // An interval length of 0 is written as 1; any other value is kept.
                    fProp.IntervalLen = 1;
                }
                else
                {
                    fProp.IntervalLen = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue);
                }
                return;
            }
        }

        /// <summary>
        /// Adds one input link for each consumed signal of the given group. A signal is linked only
        /// when it resolves to a Signal in the installation, has no related signals and carries a
        /// push-consumed-mode option; signals without that option are skipped entirely.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            foreach (ConsumedSignal.ConsumedSignalObject ldo in functionItemSignal.ConsumedSignals())
            {
                // The as cast returns null when the id resolves to something that is not a Signal,
                // and the check below skips such entries.
                var inLink = CurrentInstallation[ldo.SignalId] as Signal;
                if (inLink != null && inLink.RelatedSignals.Count <= 0)
                {
                    var fcIn = new FCInputLink(inLink.UId)
                    {
                        DebugName = inLink.GetDebugName(),
                        UId = inLink.UId
                    };
                    var fcIn2 = new FCInputLink(inLink.UId);

                    ManageInlinkFxStateDiagnostic(fcIn, ldo);

                    fcIn.PartNumber = inLink.Provider.PartNumber;
                    fcIn.PartNumberDisplay = inLink.Provider.PartNumberDisplay;
                    fcIn.Inverted = ManageOptionInvertedForCurrentStep(ldo);

                    //Recup de l'option PushConsumedMode
                    OptionSignalPushConsumedMode pushConsumedMod = ldo.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
                    // SingleOrDefault gives null when the option is absent and throws if the
                    // signal has more than one option of that family; null here means no link is
                    // added for this signal.
                    if (pushConsumedMod != null)
                    {
                        //Alertes de durée
                        if (pushConsumedMod.IsShortLongVeryLongEnabled == true)
                        {
                            // With duration alerts on, level is checked first and wins over the
                            // event modes. For event on, off and toggle, the mode sets the command
                            // and the first true flag among short rise, short, long and very long
                            // sets the event; e.g. IsEventOn with IsLong gives turn_on and
                            // on_long_pulse. If none of the four flags is true, OutputEvent is not
                            // set here.
                            if (pushConsumedMod.IsLevel)
                            {
                                fcIn.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                                fcIn.InputCommand = FunctionConfigurationTagsContent.start_stop.ToString();
                            }
                            else if (pushConsumedMod.IsEventOn)
                            {
                                fcIn.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                                if (pushConsumedMod.IsShortRise == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (pushConsumedMod.IsShort == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                }
                                else if (pushConsumedMod.IsLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                                }
                                else if (pushConsumedMod.IsVeryLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                }
                            }
                            else if (pushConsumedMod.IsEventOff)
                            {
                                fcIn.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                                if (pushConsumedMod.IsShortRise == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (pushConsumedMod.IsShort == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                }
                                else if (pushConsumedMod.IsLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                                }
                                else if (pushConsumedMod.IsVeryLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                }
                            }
                            else if (pushConsumedMod.IsToggle)
                            {
                                fcIn.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                                if (pushConsumedMod.IsShortRise == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                                }
                                else if (pushConsumedMod.IsShort == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                                }
                                else if (pushConsumedMod.IsLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                                }
                                else if (pushConsumedMod.IsVeryLong == true)
                                {
                                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                                }
                            }
                        }
                        else if (pushConsumedMod.IsEventOn)
                        {
                            // Without duration alerts the mode is checked in the order on, off,
                            // toggle, level. On gives rising and turn_on, off gives falling and
                            // turn_off, toggle gives rising and toggle, and level gives every
                            // change and start_stop; with no mode flag set, neither field is set
                            // here.
                            fcIn.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            fcIn.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                        }
                        else if (pushConsumedMod.IsEventOff)
                        {
                            fcIn.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            fcIn.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                        }
                        else if (pushConsumedMod.IsToggle)
                        {
                            fcIn.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            fcIn.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                        }
                        else if (pushConsumedMod.IsLevel)
                        {
                            fcIn.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            fcIn.InputCommand = FunctionConfigurationTagsContent.start_stop.ToString();
                        }

                        // These steps sit inside the option check, so they run only for signals
                        // that have a push mode option.
                        fcIn.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(ldo);
                        GetInhibitionProperty(inLink, fcIn, inLink.Provider.PartNumber);
                        fun.Add(fcIn, inLink.Provider.IsActive, IsSimpleDuplineSignal(inLink));
                    }
                }
            }
        }

        /// <summary>
        /// Adds StartStop input links with the same resolve and related-signal filter as
        /// Manage_InputLink. Every link that passes the filter is added whatever options it has,
        /// with a start_stop command triggered on every change.
        /// </summary>
        private void Manage_InputLinkStartStop(FCFunction fun, FunctionItemSignal functionItemSignal)
        {
            foreach (ConsumedSignal.ConsumedSignalObject ldo in functionItemSignal.ConsumedSignals())
            {
                var inLink = CurrentInstallation[ldo.SignalId] as Signal;
                if (inLink != null && inLink.RelatedSignals.Count <= 0)
                {
                    var fcIn = new FCInputLink(inLink.UId)
                    {
                        DebugName = inLink.GetDebugName(),
                        UId = inLink.UId,
                    };
                    var fcIn2 = new FCInputLink(inLink.UId);

                    ManageInlinkFxStateDiagnostic(fcIn, ldo);

                    fcIn.PartNumber = inLink.Provider.PartNumber;
                    fcIn.PartNumberDisplay = inLink.Provider.PartNumberDisplay;
                    fcIn.Inverted = ManageOptionInvertedForCurrentStep(ldo);

                    fcIn.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                    fcIn.InputCommand = FunctionConfigurationTagsContent.start_stop.ToString();

                    fcIn.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(ldo);
                    GetInhibitionProperty(inLink, fcIn, inLink.Provider.PartNumber);
                    fun.Add(fcIn, inLink.Provider.IsActive, IsSimpleDuplineSignal(inLink));
                }
            }
        }

        /// <summary>
        /// Empty override, so this hook writes nothing for calendar activity options of this timer.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }
    }
}
