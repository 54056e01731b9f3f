/*
 * Turns the push-mode option of each consumed signal into the event and command fields of
 * function-configuration input links, and builds the calendar objects for valued calendars. The
 * SetOptionSignalPushConsumedModeModality methods read the one Signal_PushConsumedMode option of a
 * consumed signal. They first set OutputEvent from the pulse-length flags, then set InputCommand
 * (and sometimes OutputEvent again) from the action flags, and most of them finish by letting a
 * long-activation helper replace InputCommand. Their bool result reports the every-change case,
 * where a second link got the falling half. The Manage_ methods loop over a function item's
 * consumed signals, build one or two FCInputLink objects per signal and add them to the given
 * FCFunction. The calendar methods turn each activity into day-of-year ranges, a start in seconds
 * and a weekly recurrence, then add the calendar to Configuration.
 */
using System;
using System.Linq;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using static FENTATIA.Model.Serializations.FunctionConfiguration.SerializationEvenArgs.CompletionEventArgs;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management;
using ANT.Kernel.Log;
using ConsumedSignalObject = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        /// <summary>
        /// Fills inLink (and, for every-change, inLinkForLevel) from the consumed signal's push
        /// mode, taking the signal's work mode into account. The functionConfigurationTagsContent
        /// parameter is not read in this body. Returns true only when a push-mode option exists and
        /// is every-change.
        /// </summary>
        protected bool SetOptionSignalPushConsumedModeModality(FCInputLink inLink, ConsumedSignalObject conSig,FunctionConfigurationTagsContent functionConfigurationTagsContent, FCInputLink inLinkForLevel)
        {
            // SingleOrDefault throws if more than one option of this family is configured; the
            // as-cast yields null both when none exists and when the match is not an
            // OptionSignalPushConsumedMode, and then the method sets nothing and returns false.
            var signalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
            Signal signal = CurrentInstallation[conSig.SignalId] as Signal;
            if (signalPushConsumedMode != null)
            {
               // Called before any flag is read, so whatever it changes on the option is already
               // in effect for every check below.
               signalPushConsumedMode.UpdateElementForShortPulseDisabled();
                // Short level
                if (signalPushConsumedMode.IsShort && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        // Keypad bell and lock work modes get on_rising instead of a pulse-length
                        // event; the same substitution is made in the long and very long branches.
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    }
                }
                // Short Rise Level
                else if (signalPushConsumedMode.IsShortRise && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                // Long level
                else if (signalPushConsumedMode.IsLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                    }
                }
                // VeryLong level
                else if (signalPushConsumedMode.IsVeryLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                    }
                }

                // Second decision chain, independent of the first: it sets InputCommand from the
                // action flags. For level and every-change it also overwrites the pulse event
                // chosen above, e.g. IsLevel with IsShort ends as on_every_change, not
                // on_short_pulse.
                if (signalPushConsumedMode.IsLevel)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }
                else if (signalPushConsumedMode.IsToggle)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    // When pulse lengths are enabled, the event picked by the first chain is kept;
                    // otherwise toggle defaults to on_rising.
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOn)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOff)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        // Event-off reacts to the release, so without pulse lengths its default is
                        // on_falling rather than on_rising.
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                    }
                }
                else if (signalPushConsumedMode.IsEveryChange)
                {
                    // Every-change is split over two links: inLink turns on at the rising edge and
                    // inLinkForLevel turns off at the falling edge. This is the only place
                    // inLinkForLevel is touched, so it is read only in this case.
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    inLinkForLevel.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }

                // The helper's result replaces InputCommand when non-empty. Example: toggle with
                // energy-save reload on and automation disable off gives "toggle#retrigger#"
                // instead of "toggle". For event-off the helper sets turn_off itself and returns
                // empty; with no action flag set it also returns empty and the command above
                // stays.
                var additionalInputCommand = GetLongActivationForPushButtonSignalsStandard(signalPushConsumedMode, inLink);
                if (!string.IsNullOrEmpty(additionalInputCommand))
                {
                    inLink.InputCommand = additionalInputCommand;

                }
            }
            // True tells the caller that inLinkForLevel carries the falling half of an
            // every-change setup.
            return signalPushConsumedMode != null && signalPushConsumedMode.IsEveryChange;
        }

        /// <summary>
        /// Builds the long-activation command string from the option flags. The ifs are not
        /// chained, so later matches win: IsEventOn replaces "toggle" with "turn_on", and IsLevel
        /// sets "toggle" again. Event-off returns early, before IsLevel is checked, and in this
        /// variant sets InputType, not InputCommand, to turn_off.
        /// </summary>
        protected string GetLongActivationForPushButtonSignals(OptionSignalPushConsumedMode conSig, FCInputLink inLink)
        {
            string ltrActive = "";
            string retriggerSelected = "";
            string disableSelected = "";
            string generic = "";

            if (conSig.IsToggle)
            {
                generic = "toggle";
            }
            if (conSig.IsEventOn)
            {
                generic = "turn_on";
            }
            if (conSig.IsEventOff)
            {
                inLink.InputType = FunctionConfigurationTagsContent.turn_off;
                // Empty return means no command string; the turn_off marker has already been
                // written on inLink.
                return string.Empty;
            }
            if (conSig.IsLevel)
            {
                generic = "toggle";
            }

            if (conSig.IsEnergySaveReloadEnabled)
            {
                retriggerSelected = "retrigger";
            }

            if (conSig.IsAutomationDisableEnabled)
            {
                disableSelected = "disable";
            }

            // Only "toggle" carries the two "#"-separated fields, which stay empty when their flag
            // is off: retrigger off and disable on give "toggle##disable", both off give
            // "toggle##". "turn_on" is returned bare, and with no action flag the result is "".
            if (generic.Equals("toggle"))
                ltrActive = generic + "#" + retriggerSelected + "#" + disableSelected;
            else
                ltrActive = generic;
            return ltrActive;
        }

        /// <summary>
        /// Same flag rules and string format as GetLongActivationForPushButtonSignals; the only
        /// difference is that event-off writes turn_off into inLink.InputCommand instead of
        /// InputType.
        /// </summary>
        protected string GetLongActivationForPushButtonSignalsStandard(OptionSignalPushConsumedMode conSig, FCInputLink inLink)
        {
            string ltrActive = "";
            string retriggerSelected = "";
            string disableSelected = "";
            string generic = "";

            if (conSig.IsToggle)
            {
                generic = "toggle";
            }
            if (conSig.IsEventOn)
            {
                generic = "turn_on";
            }
            if (conSig.IsEventOff)
            {
                inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                return string.Empty;
            }
            if (conSig.IsLevel)
            {
                generic = "toggle";
            }

            if (conSig.IsEnergySaveReloadEnabled)
            {
                retriggerSelected = "retrigger";
            }

            if (conSig.IsAutomationDisableEnabled)
            {
                disableSelected = "disable";
            }

            if (generic.Equals("toggle"))
                ltrActive = generic + "#" + retriggerSelected + "#" + disableSelected;
            else
                ltrActive = generic;
            return ltrActive;
        }

        /// <summary>
        /// Timer variant: a single else-if chain in which level is tested first, then the pulse
        /// lengths, then the action flags, so exactly one branch sets the event. Unlike the other
        /// variants it does not look up the Signal, so work mode plays no part. It returns true
        /// only for every-change.
        /// </summary>
        protected bool SetOptionSignalPushConsumedModeModalityCustomForTimer00X(FCInputLink inLink, ConsumedSignalObject conSig, FunctionConfigurationTagsContent functionConfigurationTagsContent, FCInputLink inLinkForLevel)
        {
            var signalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
            if (signalPushConsumedMode != null)
            {
                if (signalPushConsumedMode.IsLevel)
                {
                    // Level links normally get InputType toggle, but the override_high,
                    // override_low and disable_automation tags keep whatever InputType the caller
                    // set.
                    if(functionConfigurationTagsContent != FunctionConfigurationTagsContent.override_high && 
                        functionConfigurationTagsContent != FunctionConfigurationTagsContent.override_low && 
                        functionConfigurationTagsContent != FunctionConfigurationTagsContent.disable_automation)
                        inLink.InputType = FunctionConfigurationTagsContent.toggle;
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                }
                else if (signalPushConsumedMode.IsShort && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                }
                else if (signalPushConsumedMode.IsShortRise && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (signalPushConsumedMode.IsLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                }
                else if (signalPushConsumedMode.IsVeryLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                }
                else if (signalPushConsumedMode.IsEveryChange)
                {
                    // Every-change here sets only the two commands; neither link gets an
                    // OutputEvent from this method.
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                }
                else if (signalPushConsumedMode.IsEventOn)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else if (signalPushConsumedMode.IsEventOff)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }
                else if (signalPushConsumedMode.IsToggle)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }

                // Only the start and stop tags get an InputCommand from the action flags; for
                // other tags InputCommand is left as the caller set it.
                if (functionConfigurationTagsContent == FunctionConfigurationTagsContent.start
                    || functionConfigurationTagsContent == FunctionConfigurationTagsContent.stop)
                {
                    if (signalPushConsumedMode.IsToggle)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    }
                    else if (signalPushConsumedMode.IsEventOn)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    }
                    else if (signalPushConsumedMode.IsEventOff)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    }
                }

                // For every mode except level, long and very long, InputType becomes the passed
                // tag. The helper's string result is not used here, so its only effect is for
                // event-off, where it replaces that tag with turn_off. Level keeps the toggle
                // InputType set above.
                if (!signalPushConsumedMode.IsLevel && !signalPushConsumedMode.IsLong && !signalPushConsumedMode.IsVeryLong)
                {
                    inLink.InputType = functionConfigurationTagsContent;

                    GetLongActivationForPushButtonSignals(signalPushConsumedMode, inLink);
                }
            }
            return signalPushConsumedMode != null && signalPushConsumedMode.IsEveryChange;
        }

        /// <param name="inLink">inLink provided by calling function, depending on each concrete function; output event can be “on short pulse”, “on long pulse”, “on very long pulse”, “on rising” or “on every change”</param>
        /// <param name="conSig"> with each specific option which contains any specific property to be applied </param>
        /// <param name="inLinkForLevel">second inLink provided by calling function, set to Turn_off on falling
        /// only when the configured SignalPushConsumedMode is every change</param>
        protected bool SetOptionSignalPushConsumedModeModalityStandard(FCInputLink inLink, ConsumedSignalObject conSig, FCInputLink inLinkForLevel, bool isSecondLinkOfLevel = false)
        {
            var signalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
            Signal signal = CurrentInstallation[conSig.SignalId] as Signal;
            if (signalPushConsumedMode != null && signal != null)
            {
                // Runs before the flag checks so they see the option after this call.
                signalPushConsumedMode.UpdateElementForShortPulseDisabled();
                // Short level
                if (signalPushConsumedMode.IsShort && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                { 
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    }
                }
                // Short Rise Level
                else if (signalPushConsumedMode.IsShortRise && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                // Long level
                else if (signalPushConsumedMode.IsLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                    }
                }
                // VeryLong level
                else if (signalPushConsumedMode.IsVeryLong && signalPushConsumedMode.IsShortLongVeryLongEnabled)
                {
                    //INRea/Digital Keypad/Bell/Lock
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Bell || signal.CurrentWorkMode == SignalModalities.In_Real_Digital_KeyPad_Lock)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                    else
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                    }
                    // Very long pulses with toggle get the toggle command here as well; the toggle
                    // branch below writes the same value again.
                    if (signalPushConsumedMode.IsToggle)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    }
                }

                // As in the non-standard variant, level and every-change overwrite the pulse event
                // from the first chain; toggle, on and off keep it when pulse lengths are enabled.
                if (signalPushConsumedMode.IsLevel)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }
                else if (signalPushConsumedMode.IsToggle)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOn)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    }
                }
                else if (signalPushConsumedMode.IsEventOff)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    if (!signalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                    }
                }
                else if (signalPushConsumedMode.IsEveryChange)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    inLinkForLevel.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }

                // The helper has the last word on InputCommand: a non-empty string such as
                // "toggle#retrigger#disable" replaces the command set above.
                var additionalInputCommand = GetLongActivationForPushButtonSignalsStandard(signalPushConsumedMode, inLink);
                if (!string.IsNullOrEmpty(additionalInputCommand))
                {
                    inLink.InputCommand = additionalInputCommand;

                }
            }
            return signalPushConsumedMode != null && signalPushConsumedMode.IsEveryChange;
        }

        /// <summary>
        /// Adds one on_level input link per consumed signal, with InputType set to the given tag.
        /// Signals with an inactive provider, or with any related signals, are skipped.
        /// </summary>
        protected void Manage_OverridesInputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal signal = CurrentInstallation[conSig.SignalId] as Signal;
                // Dereferences the looked-up signal directly, so each consumed SignalId is
                // expected to resolve to a Signal in CurrentInstallation.
                if (signal.Provider.IsActive && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(signal.UId);
                    inLink.DebugName = signal.GetDebugName(); // Diag Name For all signal or State
                    inLink.UId = signal.UId;//The signal UID
                    // Called before the State/Diagnostic block, so that block has the last word on
                    // DebugName and UId.
                    ManageInlinkFxStateDiagnostic(inLink, conSig); //this method manages all inLink signal with Hardware, user and default Name. Its DebugName is its PartNumber
                    if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
                    {
                        Function fx = signal.Provider as Function;
                        if (fx != null)
                        {
                            // For State and Diagnostic signals provided by a Function, the link
                            // points at the providing function: its UId replaces the signal's, and
                            // its name is appended to the debug name.
                            inLink.DebugName = signal.GetDebugName() + " provided by " + fx.GetDebugName();// Diag Name for State or Diag  signals
                            inLink.UId = fx.UId;//The fx provider UID
                        }
                    }
                    inLink.PartNumber = signal.Provider.PartNumber; // I need this date only if not internal.
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay; // I need this date only if not internal.
                    inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);//if eval = true; set to true this flag only for inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                    inLink.InputType = functionConfigurationTagsContent;
                    // Null except for Multigate state or diagnostic outputs, which get 0.
                    inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                    GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);
                    fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                }
            }
        }

        /// <summary>
        /// Returns 0 only for a State or Diagnostic signal whose provider part number is
        /// "FN__Multigate001" or "FN__Multigate001v2"; any other direction or part number gives
        /// null, which leaves OutputNumber unset.
        /// </summary>
        protected int? GetOutputNumberForFunctionStateIfMultigate(ConsumedSignalObject conSig)
        {
            Signal signal = CurrentInstallation[conSig.SignalId] as Signal;
            if (signal.Direction == SignalDirections.State || signal.Direction == SignalDirections.Diagnostic)
            {
                if(signal.Provider.PartNumber== "FN__Multigate001" || signal.Provider.PartNumber == "FN__Multigate001v2")
                {
                    return 0;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Builds play/stop input links for the light start/stop sequence. Each consumed signal
        /// with an active provider and no related signals gets one link, or two for every-change.
        /// Every link's InputCommand is toggle; the push mode chooses InputType among play, stop
        /// and play_stop. A signal without a push-mode option adds nothing.
        /// </summary>
        protected void Manage_InternalStartStopSequenceInputLinkFxLight004_005(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent, FunctionConfigurationTags? inputCommand = null)
        {
            foreach (ConsumedSignalObject conSig in functionItemSignal.ConsumedSignals())
            {
                Signal signal = CurrentInstallation[conSig.SignalId] as Signal;
                if (signal.Provider.IsActive && signal.RelatedSignals.Count <= 0)
                {
                    FCInputLink inLink = new FCInputLink(signal.UId);
                    // Created for every signal but filled and added only in the every-change case.
                    FCInputLink inLinkForFalling = new FCInputLink(signal.UId);
                    inLink.DebugName = signal.GetDebugName(); // Diag Name For all signal or State
                    inLink.UId = signal.UId;//The signal UID
                    ManageInlinkFxStateDiagnostic(inLink, conSig); //this method manages all inLink signal with Hardware, user and default Name. Its DebugName is its PartNumber
                    inLink.PartNumber = signal.Provider.PartNumber; // I need this date only if not internal.
                    inLink.PartNumberDisplay = signal.Provider.PartNumberDisplay; // I need this date only if not internal.
                    inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);//if eval = true; set to true this flag only for inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                    var optionSignalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;
                    if (optionSignalPushConsumedMode != null)
                    {
                        // Called before the flag checks so they see the option after this call.
                        optionSignalPushConsumedMode.UpdateElementForShortPulseDisabled();
                        // First pass by action flag: on maps to play on rising, off to stop on
                        // falling, level and toggle to play_stop on every change. Every-change
                        // uses two links, play on rising and stop on falling.
                        if (optionSignalPushConsumedMode.IsEventOn)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLink.InputType = FunctionConfigurationTagsContent.play;
                        }
                        else if (optionSignalPushConsumedMode.IsEventOff)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLink.InputType = FunctionConfigurationTagsContent.stop;
                        }
                        else if (optionSignalPushConsumedMode.IsLevel)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLink.InputType = FunctionConfigurationTagsContent.play_stop;
                        }
                        else if (optionSignalPushConsumedMode.IsToggle)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLink.InputType = FunctionConfigurationTagsContent.play_stop;
                        }
                        else if (optionSignalPushConsumedMode.IsEveryChange)
                        {
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                            inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLink.InputType = FunctionConfigurationTagsContent.play;
                            inLinkForFalling.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                            inLinkForFalling.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                            inLinkForFalling.InputType = FunctionConfigurationTagsContent.stop;
                        }

                        // For input signals (not State or Diagnostic) that are not level or
                        // every-change, OutputEvent is chosen again. Enabled pulse lengths win
                        // over the first pass, checked very long first. Example: event-on with
                        // IsLong and pulse lengths enabled gives play on on_long_pulse. State and
                        // Diagnostic signals keep the first-pass event.
                        if (signal.Direction != SignalDirections.State && signal.Direction != SignalDirections.Diagnostic && !optionSignalPushConsumedMode.IsLevel && !optionSignalPushConsumedMode.IsEveryChange) //On Input only ON_XXX
                        {
                            if (optionSignalPushConsumedMode.IsVeryLong && optionSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;                                
                            }
                            else if (optionSignalPushConsumedMode.IsShort && optionSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;                                
                            }
                            else if (optionSignalPushConsumedMode.IsLong && optionSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;                                
                            }
                            else if (optionSignalPushConsumedMode.IsShortRise && optionSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;                                
                            }
                            else if (optionSignalPushConsumedMode.IsEventOn)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;                                
                            }
                            else if (optionSignalPushConsumedMode.IsEventOff)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;                                
                            }
                            else if (optionSignalPushConsumedMode.IsEveryChange)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;                                
                            }
                            else if(optionSignalPushConsumedMode.IsToggle)
                            {
                                inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;                                
                            }                            
                        }
                        // The falling link is added before inLink, so fun receives the stop link
                        // first and then the play link for the same signal.
                        if (optionSignalPushConsumedMode.IsEveryChange)
                        {
                            ManageInlinkFxStateDiagnostic(inLinkForFalling, conSig); //this method manages all inLink signal with Hardware, user and default Name. Its DebugName is its PartNumber
                            inLinkForFalling.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);
                            inLinkForFalling.Inverted = ManageOptionInvertedForCurrentStep(conSig);//if eval = true; set to true this flag only for inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                            GetInhibitionProperty(signal, inLinkForFalling, signal.Provider.PartNumber);
                            fun.Add(inLinkForFalling, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                        }

                        // Output number and inhibition are set last, after every event and command
                        // decision, and then the main link is added.
                        inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);                        
                        GetInhibitionProperty(signal, inLink, signal.Provider.PartNumber);
                        fun.Add(inLink, signal.Provider.IsActive, IsSimpleDuplineSignal(signal));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the high-priority calendar object from the item's activities and adds it to
        /// Configuration. The debugName parameter is not read; the item's own debug name is used.
        /// </summary>
        protected void Manage_CalendarHighPriority(FunctionItemValuedCalendarV2 functionItemValuedCalendar, string debugName)
        {
            FCCalendar fcCalendar = new FCCalendar(functionItemValuedCalendar.UId);
            FCPropertyCalendar fcProperties = new FCPropertyCalendar();
            fcCalendar.DebugName = functionItemValuedCalendar.GetDebugName();
            fcCalendar.ObjectFamily = FunctionConfigurationTagsContent.calendar_input;
            // Part number and display name are the same fixed label, which marks this calendar as
            // high priority.
            fcCalendar.PartNumber = fcCalendar.PartNumberDisplay = ("Calendar_" + "High_" + "Priority").ToString();
            fcCalendar.FCProperties = fcProperties;
            foreach (OptionCalendarActivityV2 activity in functionItemValuedCalendar.Activities)
            {
                FCCalendarActivity calActivity = new FCCalendarActivity();
                calActivity.DisplayName = activity.ActivityName;
                calActivity.AcitivityId = activity.Id;
                // A fixed leap year turns month and day into a day-of-year number, so a day 29 in
                // month 2 is accepted and later days count it: month 3, day 1 gives 61. An invalid
                // month or day makes the DateTime constructor throw ArgumentOutOfRangeException.
                DateTime dt1 = new DateTime(2000, activity.StartMonth, activity.StartDay);
                calActivity.BeginDate = dt1.DayOfYear;
                DateTime dt2 = new DateTime(2000, activity.EndMonth, activity.EndDay);
                calActivity.EndDate = dt2.DayOfYear;
                // Start is seconds after midnight, with seconds dropped: a start of 7 hours 30
                // minutes gives 7*3600 + 30*60 = 27000.
                calActivity.StartTime = Convert.ToInt32(activity.StartTime.Hours * 3600 + activity.StartTime.Minutes * 60);
                calActivity.Duration = GetActivityDuration(activity.StartTime, activity.EndTime);
                FCRecursionInfo recInfo = new FCRecursionInfo();
                // Each activity repeats weekly on the days that GetWeekDays derives from
                // WeekDaysNum, passed through the recurrence string builder.
                recInfo.RecursionType = RECURRENCYWEEK;
                string workWeekDays = GetWeekDays(activity.WeekDaysNum);
                recInfo.FixedWeekDays = SerializationSupport.CreateStringRecurrenceWeekDaysForCalendar(workWeekDays, false, false);
                calActivity.FCRecInfos = recInfo;
                // Runs after the fields above are filled and before the activity is added, so
                // anything it changes on calActivity goes into the calendar.
                OnManageCalendarActivity(activity, calActivity);
                fcCalendar.Add(calActivity);
            }
            Configuration.Add(fcCalendar);
        }

        /// <summary>
        /// Builds the medium-priority calendar exactly as the high-priority one, except for its
        /// part number and an optional input that links it to the high-priority calendar. The
        /// debugName parameter is not read.
        /// </summary>
        protected void Manage_CalendarMediumPriority(FunctionItemValuedCalendarV2 functionItemValuedCalendar, int? highPriorityCalendarID, string debugName)
        {
            FCCalendar fcCalendar = new FCCalendar(functionItemValuedCalendar.UId);
            FCPropertyCalendar fcProperties = new FCPropertyCalendar();
            fcCalendar.DebugName = functionItemValuedCalendar.GetDebugName();
            fcCalendar.ObjectFamily = FunctionConfigurationTagsContent.calendar_input;
            fcCalendar.PartNumber = fcCalendar.PartNumberDisplay = ("Calendar_" + "Medium_" + "Priority").ToString();
            fcCalendar.FCProperties = fcProperties;
            foreach (OptionCalendarActivityV2 activity in functionItemValuedCalendar.Activities)
            {
                FCCalendarActivity calActivity = new FCCalendarActivity();
                calActivity.DisplayName = activity.ActivityName;
                calActivity.AcitivityId = activity.Id;
                // Same day-of-year rule as the high-priority calendar: leap-year based, and an
                // invalid month or day throws.
                DateTime dt1 = new DateTime(2000, activity.StartMonth, activity.StartDay);
                calActivity.BeginDate = dt1.DayOfYear;
                DateTime dt2 = new DateTime(2000, activity.EndMonth, activity.EndDay);
                calActivity.EndDate = dt2.DayOfYear;
                // Seconds after midnight from hours and minutes only, e.g. 18:15 gives 65700.
                calActivity.StartTime = Convert.ToInt32(activity.StartTime.Hours * 3600 + activity.StartTime.Minutes * 60);
                calActivity.Duration = GetActivityDuration(activity.StartTime, activity.EndTime);
                FCRecursionInfo recInfo = new FCRecursionInfo();
                recInfo.RecursionType = RECURRENCYWEEK;
                string workWeekDays = GetWeekDays(activity.WeekDaysNum);
                recInfo.FixedWeekDays = SerializationSupport.CreateStringRecurrenceWeekDaysForCalendar(workWeekDays, false, false);
                calActivity.FCRecInfos = recInfo;
                OnManageCalendarActivity(activity, calActivity);
                fcCalendar.Add(calActivity);
            }

            // With a high-priority calendar ID, that calendar becomes an input of this one; with
            // null, the medium calendar is added without a link.
            if (highPriorityCalendarID != null)
            {
                FCInputLinkCalendar fcInLinkCal = new FCInputLinkCalendar((int)highPriorityCalendarID);
                fcCalendar.FCInputs.Add(fcInLinkCal);
            }
            Configuration.Add(fcCalendar);
        }
    }
}
