/*
 * Writes the program-specific part of a program function's serialized element, after the shared
 * header. First comes an inputs section of input_link entries, in this order: command links, force
 * on, force off, links from external functions, then the sequences that use this program. Next is
 * a properties section with status, action, info, running sequence, the steps, the rtc activities
 * and a function_state relationship. Command links come from the push or switch option configured
 * on each consumed signal, and each chosen press or edge yields its own link through one shared
 * writer.
 */
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Serializations.FunctionConfiguration.v2;
using FENTATIA.Model.Core;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2.PredefinedFx
{
    /// <summary>
    /// Pairs the base serializer with FnProgram and reports the program_function object family for
    /// the header.
    /// </summary>
    public class ProgramSerializer : BaseFxSerializer<FnProgram>
    {
        protected override string OnGetObjectFamily()
        {
            return "program_function";
        }

        /// <summary>
        /// Tag order here is the order in the output. steps and rtc are nested inside properties,
        /// and relationship follows rtc before properties closes.
        /// </summary>
        protected override void OnGetSerialized()
        {
            //Add input link section of the function
            AddTagOpen("inputs");
            AddInputLinkSignalCommands();
            AddInputLinkSignalForceOn();
            AddInputLinkSignalForceOff();
            ManageInputLinkForExternalFunction(Fx.FunctionStateExternal);
            AddInputLinkSignalExternalSequence();
            AddTagClose("inputs");

            //Add properties function
            AddTagOpen("properties");
            // Each property is a string from GetSerializedObject appended unchanged as tag
            // content, so an empty result drops that tag.
            AddTagWithContent("status", Fx.Status.GetSerializedObject());
            AddTagWithContent("action", Fx.Action.GetSerializedObject());
            AddTagWithContent("info", Fx.Info.GetSerializedObject());
            AddTagWithContent("running_sequence", Fx.RunningSequence.GetSerializedObject());

            //Add section for the steps
            AddTagOpen("steps");
            // One step tag per program step, in list order; a program with no steps still writes
            // an empty steps element.
            foreach (var step in Fx.ProgramSteps)
            {
                var xmlStep = step.GetSerializedObject();
                AddTagWithContent("step", xmlStep);
            }
            AddTagClose("steps");

            // add rtc activities
            AddTagOpen("rtc");
            // Same pattern for the activities: an empty list gives an empty rtc element.
            foreach (var rtcAction in Fx.RtcActivities)
            {
                var xmlRtc = rtcAction.GetSerializedObject();
                AddTagWithContent("activity", xmlRtc);
            }

            // Close rtc and properties
            AddTagClose("rtc");
            // A fixed function_state value, independent of the relationship written in the header.
            AddTagWithContent("relationship", FunctionConfigurationTagsContent.function_state.ToString());
            AddTagClose("properties");

            // additional outputs contents part 

            AddAdditionalOutputs();
        }

        /// <summary>
        /// Each consumed signal on ForceOn becomes a level-triggered override_high link. Every
        /// SignalId must resolve to an AbstractElement signal with a provider, as both are read
        /// directly.
        /// </summary>
        private void AddInputLinkSignalForceOn()
        {
            foreach (var cs in Fx.ForceOn.ConsumedSignals())
            {
                //unique id of the producer consumed signal
                ISignal sgn = CurrentInstallation[cs.SignalId] as ISignal;

                //unique id of the function that has the consumed signal
                AddTagOpen("input_link");
                GetConsumedSgnIdForSerializzation(sgn);
                AddTagWithContent("debug_name", ((AbstractElement)sgn).GetDebugName());
                AddTagWithContent("part_number", sgn.Provider.PartNumber);
                AddTagWithContent("input_type", "override_high");
                AddTagWithContent("output_event", "on_level");
                SerializeInvertedOption(cs);
                AddTagClose("input_link");
            }
        }

        /// <summary>
        /// Mirror of the force on links, with override_low as the input type.
        /// </summary>
        private void AddInputLinkSignalForceOff()
        {
            foreach (var cs in Fx.ForceOff.ConsumedSignals())
            {
                //unique id of the producer consumed signal
                ISignal sgn = CurrentInstallation[cs.SignalId] as ISignal;

                AddTagOpen("input_link");
                GetConsumedSgnIdForSerializzation(sgn);
                AddTagWithContent("debug_name", ((AbstractElement)sgn).GetDebugName());
                AddTagWithContent("part_number", sgn.Provider.PartNumber);
                AddTagWithContent("input_type", "override_low");
                AddTagWithContent("output_event", "on_level");
                SerializeInvertedOption(cs);
                AddTagClose("input_link");
            }
        }

        /// <summary>
        /// Links every consumed signal of InputSignals through its configured command option.
        /// </summary>
        private void AddInputLinkSignalCommands()
        {
            foreach (var cs in Fx.InputSignals.ConsumedSignals())
            {
                AddOptionSignalCommand(cs);
            }
        }

        /// <summary>
        /// A push option takes precedence: when both kinds are configured only the push one is
        /// used, and a signal with neither writes nothing. A push option can produce up to four
        /// links (rising, short, long and very long press), and a switch option up to two (rising
        /// and falling), each with its own output_event.
        /// </summary>
        private void AddOptionSignalCommand(ConsumedSignalObject cs)
        {
            //unique id of the producer consumed signal
            ISignal sgn = CurrentInstallation[cs.SignalId] as ISignal;

            OptionPushSignalCommandsProgramFxConsumedMode optPushFxCommandMode = cs.ConfiguredOptions.FirstOrDefault(p => p is OptionPushSignalCommandsProgramFxConsumedMode) as OptionPushSignalCommandsProgramFxConsumedMode;
            OptionSwitchSignalCommandsProgramFxConsumedMode optSwitchFxCommandMode = cs.ConfiguredOptions.FirstOrDefault(p => p is OptionSwitchSignalCommandsProgramFxConsumedMode) as OptionSwitchSignalCommandsProgramFxConsumedMode;

            //push
            if (optPushFxCommandMode != null)
            {
                //rising
                if (optPushFxCommandMode.IsRising)
                {
                    var inputType = string.Empty;
                    var outputEvent = string.Empty;
                    var range = string.Empty;

                    outputEvent = "on_rising";

                    // Within one trigger the first true flag wins, in the order start, start over
                    // steps, pause, stop. Start over steps still sends start but adds a range; for
                    // example, steps 2 to 5 give 2,5. If no flag is set, input_type stays empty
                    // and the link is written without it.
                    if (optPushFxCommandMode.RisingStart)
                        inputType = "start";
                    else if (optPushFxCommandMode.RisingStartSteps)
                    {
                        inputType = "start";
                        range = $"{optPushFxCommandMode.RisingStartFromStep},{optPushFxCommandMode.RisingStartToStep}";
                    }
                    else if (optPushFxCommandMode.RisingPause)
                        inputType = "pause";
                    else if (optPushFxCommandMode.RisingStop)
                        inputType = "stop";
                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }

                //pressure
                if (optPushFxCommandMode.IsShortPress)
                {
                    var inputType = string.Empty;
                    var outputEvent = string.Empty;
                    var range = string.Empty;

                    outputEvent = "on_short_pulse";

                    if (optPushFxCommandMode.ShortPressStart)
                        inputType = "start";
                    else if (optPushFxCommandMode.ShortPressStartSteps)
                    {
                        inputType = "start";
                        range = $"{optPushFxCommandMode.ShortPressStartFromStep},{optPushFxCommandMode.ShortPressStartToStep}";
                    }
                    else if (optPushFxCommandMode.ShortPressPause)
                        inputType = "pause";
                    else if (optPushFxCommandMode.ShortPressStop)
                        inputType = "stop";
                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }

                // Long and very long presses follow the same flag order, with on_long_pulse and
                // on_very_long_pulse as their events.
                if (optPushFxCommandMode.IsLongPress)
                {
                    //LONG PRESSURE
                    var inputType = string.Empty;
                    var outputEvent = string.Empty;
                    var range = string.Empty;

                    outputEvent = "on_long_pulse";

                    if (optPushFxCommandMode.LongPressStart)
                        inputType = "start";
                    else if (optPushFxCommandMode.LongPressStartSteps)
                    {
                        inputType = "start";
                        range = $"{optPushFxCommandMode.LongPressStartFromStep},{optPushFxCommandMode.LongPressStartToStep}";
                    }
                    else if (optPushFxCommandMode.LongPressPause)
                        inputType = "pause";
                    else if (optPushFxCommandMode.LongPressStop)
                        inputType = "stop";

                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }

                if (optPushFxCommandMode.IsVeryLongPress)
                {
                    //VERY LONG PRESSURE
                    var inputType = string.Empty;
                    var outputEvent = string.Empty;
                    var range = string.Empty;

                    outputEvent = "on_very_long_pulse";

                    if (optPushFxCommandMode.VeryLongPressStart)
                        inputType = "start";
                    else if (optPushFxCommandMode.VeryLongPressStartSteps)
                    {
                        inputType = "start";
                        range = $"{optPushFxCommandMode.VeryLongPressStartFromStep},{optPushFxCommandMode.VeryLongPressStartToStep}";
                    }
                    else if (optPushFxCommandMode.VeryLongPressPause)
                        inputType = "pause";
                    else if (optPushFxCommandMode.VeryLongPressStop)
                        inputType = "stop";

                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }
            }
            else if (optSwitchFxCommandMode != null)
            {
                //rising
                if (optSwitchFxCommandMode.IsRising)
                {
                    string inputType = string.Empty;
                    string outputEvent = string.Empty;
                    string range = string.Empty;

                    // A switch option reacts to edges, on_rising here and on_falling below, with
                    // the same flag order as the push triggers.
                    outputEvent = "on_rising";

                    if (optSwitchFxCommandMode.RisingStart)
                        inputType = "start";
                    else if (optSwitchFxCommandMode.RisingStartSteps)
                    {
                        inputType = "start";
                        range = $"{optSwitchFxCommandMode.RisingStartFromStep},{optSwitchFxCommandMode.RisingStartToStep}";
                    }
                    else if (optSwitchFxCommandMode.RisingPause)
                        inputType = "pause";
                    else if (optSwitchFxCommandMode.RisingStop)
                        inputType = "stop";
                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }

                //falling
                if (optSwitchFxCommandMode.IsFalling)
                {
                    string inputType = string.Empty;
                    string outputEvent = string.Empty;
                    string range = string.Empty;

                    outputEvent = "on_falling";

                    if (optSwitchFxCommandMode.FallingStart)
                        inputType = "start";
                    else if (optSwitchFxCommandMode.FallingStartSteps)
                    {
                        inputType = "start";
                        range = $"{optSwitchFxCommandMode.FallingStartFromStep},{optSwitchFxCommandMode.FallingStartToStep}";
                    }
                    else if (optSwitchFxCommandMode.FallingPause)
                        inputType = "pause";
                    else if (optSwitchFxCommandMode.FallingStop)
                        inputType = "stop";
                    AddSingleInputLink(sgn, cs, inputType, outputEvent, range);
                }
            }
        }

        /// <summary>
        /// Shared writer for one command link. Every caller passes a literal event, so the
        /// empty-event guard does not trigger from this class. The step tag appears only with a
        /// range, inhibited only when GetInhibitionProperty holds, and inverted as the consumed
        /// signal's option decides.
        /// </summary>
        private void AddSingleInputLink(ISignal sgn, ConsumedSignalObject cs, string inputType, string outputEvent, string stepsRange)
        {
            if (string.IsNullOrEmpty(outputEvent))
                return;

            AddTagOpen("input_link");
            GetConsumedSgnIdForSerializzation(sgn);
            AddTagWithContent("debug_name", ((AbstractElement)sgn).GetDebugName());
            AddTagWithContent("part_number", sgn.Provider.PartNumber);
            AddTagWithContent("input_type", inputType);
            AddTagWithContent("output_event", outputEvent);
            if (string.IsNullOrEmpty(stepsRange) == false)
                AddTagWithContent("step", stepsRange);
            if (GetInhibitionProperty(sgn))
                AddTagWithContent("inhibited", "true");
            SerializeInvertedOption(cs);
            AddTagClose("input_link");
        }

        /// <summary>
        /// Called last, after properties closes; it writes nothing, so the program's output ends
        /// with the properties element.
        /// </summary>
        private void AddAdditionalOutputs()
        {

        }
    }
}
