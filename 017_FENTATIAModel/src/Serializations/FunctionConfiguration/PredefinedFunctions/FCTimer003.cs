/*
 * Serializes a timer function as an interval entry in the function configuration. The constructor
 * stores the sequence buffer, hands the Start and Stop input signals and the outputs to the base
 * class handlers, then calls Manage_Me. Manage_Me builds one FCFunction with an interval type
 * triggered on every change and an interval length taken from the first timeout range. It then
 * adds sequence, Start and Stop input links and appends the function to the shared Configuration.
 * Each Start or Stop link takes its command and event from its signal's push-consumed-mode option
 * when it has one.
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
    /// Serializer for FnTimer003; the serialized function is added to the configuration during
    /// construction, and unlike the oscillator timer it has no StartStop group.
    /// </summary>
    class FCTimer003 : FCPredefinedBaseFunction<FnTimer003>
    {
        /// <summary>
        /// Sequence buffer from the caller, read by Manage_Me when sequence input links are added.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        public FCTimer003(FnTimer003 fnTimer, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
           : base(fnTimer
                    , config
                    , autoBuffer)
        {
            // Has to be assigned before Manage_Me runs at the end of this constructor, because
            // Manage_Me passes it to ManageInLinkForSequence.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            //from the abstract constructor
            Manage_InputSignals(base.CurrentFunction.Start, false);
            Manage_InputSignals(base.CurrentFunction.Stop, false);

            Manage_OutputsSignals(base.CurrentFunction.Outputs);

            // Runs last, after the Start, Stop and output signal handling above.
            Manage_Me();
        }

        /// <summary>
        /// Builds one FCFunction for this timer and adds it to Configuration, in this order:
        /// identity and names, fixed interval properties, properties attached to the function, then
        /// sequence, Start and Stop input links.
        /// </summary>
        protected override void Manage_Me()
        {
            FCFunction fun = new FCFunction(base.CurrentFunction.RawFunction.UId);
            // Invariant culture keeps the numeric location id formatted the same whatever the
            // machine's locale.
            fun.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            FCPropertyFunction fProp = new FCPropertyFunction();
            fun.DisplayName = CurrentFunction.RawFunction.Name;
            // Indexes the first OUT signal, so the raw function must provide at least one output
            // signal for this to succeed.
            fun.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.OUT][0]);

            // the Debug name (the human name)
            fun.DebugName = CurrentFunction.RawFunction.GetDebugName();

            fun.ObjectFamily = FunctionConfigurationTagsContent.digital_timer_function;

            // The part number and its display form share the same fixed literal for this timer
            // type.
            fun.PartNumber = fun.PartNumberDisplay = "FN__Timer003".ToString();

            fProp.DimmerConnectedModule = null;

            // Type and trigger are fixed, interval triggered on every change, whatever the trigger
            // option settings hold.
            fProp.Type = FunctionConfigurationTagsContent.interval;

            fProp.TriggerType = FunctionConfigurationTagsContent.on_every_change;

            //Cadencer
            if (System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue) == 0)
            {
                // A zero interval length is written as 1, so RangeOne 0 gives IntervalLen 1, while
                // RangeOne 7 gives 7; only exactly zero is replaced.
                fProp.IntervalLen = 1;
            }
            else
            {
                fProp.IntervalLen = System.Convert.ToInt32(CurrentFunction.OnOffTimeouts.RangeOne.CurrentValue);
            }

            // No ramp start or stop time is written for this timer.
            fProp.RampStartTime = null;
            fProp.RampStopTime = null;

            fun.FCProperties = fProp;

            // Sequence links are added first, then Start links, then Stop links.
            ManageInLinkForSequence(fun, SequenceUsedBuffer);

            // Start and Stop links get their command and event from each signal's
            // push-consumed-mode option, not from the group they come from.
            Manage_InputLink(fun, base.CurrentFunction.Start, FunctionConfigurationTagsContent.start, false);
            Manage_InputLink(fun, base.CurrentFunction.Stop, FunctionConfigurationTagsContent.stop, false);

            //we want to keep this empty, else the function would behave badly
            fun.FCLuxIntervals = null;

            //add the serialized function to the configuration
            Configuration.Add(fun);
        }

        /// <summary>
        /// Sets timer properties from the settings in a fixed order: delay, then recycler as
        /// oscillator, then interval. The first enabled setting wins and returns, and with none
        /// true fProp is left unchanged. Example: Recycler true with RangeTwo 0 and RangeOne 4
        /// gives TimeOff 1 and TimeOn 4.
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

                // The trigger follows the first-true order rising, falling, every change; with
                // none set, TriggerType keeps its current value.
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
                    // An interval length of 0 is written as 1.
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
        /// Adds one input link for each consumed signal of the given group, provided the id
        /// resolves to a Signal with no related signals. Command and event are taken from the
        /// push-consumed-mode option when the signal has one.
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, bool isStepTurnOnOffLight = false)
        {
            foreach (ConsumedSignal.ConsumedSignalObject ldo in functionItemSignal.ConsumedSignals())
            {
                // The as cast returns null for an id that does not resolve to a Signal, and the
                // check below skips it.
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

                    //Recup de l'option PushConsumedMode
                    OptionSignalPushConsumedMode pushConsumedMod = ldo.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
                    // SingleOrDefault returns null when the option is absent and throws if the
                    // signal has several options of that family.
                    if (pushConsumedMod != null)
                    {
                        //Alertes de durée
                        if (pushConsumedMod.IsShortLongVeryLongEnabled == true)
                        {
                            // With duration alerts on, level wins first. Event on, off and toggle
                            // set the command, and the first true flag among short rise, short,
                            // long and very long sets the event; e.g. IsToggle with IsShort gives
                            // toggle and on_short_pulse. If no such flag is true, OutputEvent is
                            // not set here.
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
                            // Without duration alerts the mode order is on, off, toggle, level: on
                            // gives rising and turn_on, off gives falling and turn_off, toggle
                            // gives rising and toggle, level gives every change and start_stop.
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
                    }

                    // These steps sit outside the option check, so a signal without a push mode
                    // option is still added, with OutputEvent and InputCommand not set by this
                    // method.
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
