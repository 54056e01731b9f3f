/*
 * Builds input-link entries for predefined function configurations from the signals a function
 * item consumes. Manage_EnableAutomatismInputLink resolves each consumed signal through
 * CurrentInstallation and fills an FCInputLink for it. It then asks
 * SetOptionSignalPushConsumedModeModalityForDisableAutomations to set the link's output event and
 * input command from the signal's push-consumed-mode option. That call also reports whether a
 * second, falling-edge link is needed. When it is, the second link is added to the function before
 * the main one. GetOutputEventForCurrentSignal separately maps a signal's work mode to an output
 * event, with on_level as the fallback.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        /// <summary>
        /// The flag only changes the result for pushbuttons: a pushbutton gives on_level when it is
        /// true and on_short_pulse when it is false. Switches and every unlisted mode give
        /// on_level, and the car-heating feedback status gives on_feedback.
        /// </summary>
        protected FunctionConfigurationTagsContent GetOutputEventForCurrentSignal(ConsumedSignalObject conSig, bool InInputCommandToControlDimmer = false)
        {
            // This unbraced if governs the whole switch, so when the id does not resolve to a
            // Signal, control falls through to the final on_level.
            if (CurrentInstallation[conSig.SignalId] is Core.Signal conSignal)

                switch (conSignal.CurrentWorkMode)
                {
                    case Common.SignalModalities.In_Real_Digital_PushButton:
                        return InInputCommandToControlDimmer ? FunctionConfigurationTagsContent.on_level : FunctionConfigurationTagsContent.on_short_pulse;

                    case Common.SignalModalities.In_Real_Digital_Switch:
                        return FunctionConfigurationTagsContent.on_level;

                    case Common.SignalModalities.Status_Fx_Predefined_Digital_CarHeating_Feedback:
                        return FunctionConfigurationTagsContent.on_feedback;
                    default:
                        return FunctionConfigurationTagsContent.on_level;
                }

            return FunctionConfigurationTagsContent.on_level;
        }




        /// <summary>
        /// Adds one input link per qualifying consumed signal, plus an extra falling-edge link when
        /// the signal's push-consumed mode is every-change.
        /// </summary>
        protected void Manage_EnableAutomatismInputLink(FCFunction fun, Core.Functions.FunctionItemSignal functionItemSignal,
                                                        FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var conSig in functionItemSignal.ConsumedSignals())
            {
                if (CurrentInstallation[conSig.SignalId] is Signal conSignal)
                {
                    // Signals whose provider is inactive, or that have any related signals, are
                    // skipped and produce no link.
                    if (conSignal.Provider.IsActive && conSignal.RelatedSignals.Count <= 0)
                    {
                        // Both links are created before the option is read, because the option
                        // method may already write turn_off into the extra link's InputCommand
                        // before it is known whether that link is used.
                        var inLink = new FCInputLink(conSignal.UId);
                        var inLinkExtra = new FCInputLink(conSignal.UId);

                        inLink.DebugName = conSignal.GetDebugName();
                        inLink.UId = conSignal.UId;
                        ManageInlinkFxStateDiagnostic(inLink, conSig);
                        inLink.PartNumber = conSignal.Provider.PartNumber;
                        inLink.PartNumberDisplay = conSignal.Provider.PartNumberDisplay;
                        inLink.Inverted = ManageOptionInvertedForCurrentStep(conSig);
                        // This InputType is set before the option method runs, which sets
                        // OutputEvent and InputCommand rather than InputType.
                        inLink.InputType = functionConfigurationTagsContent;

                        var isManaged = SetOptionSignalPushConsumedModeModalityForDisableAutomations(inLink, conSig,
                                                                                                    functionConfigurationTagsContent, inLinkExtra);

                        // For state and diagnostic signals provided by a Function, the UId set
                        // above is replaced by the provider's UId, and the debug name also names
                        // the provider.
                        if (conSignal.Direction == Common.SignalDirections.State ||
                            conSignal.Direction == Common.SignalDirections.Diagnostic)
                        {
                            if (conSignal.Provider is Function providerFunc)
                            {
                                inLink.DebugName = conSignal.GetDebugName() + " provided by: " + providerFunc.GetDebugName();
                                inLink.UId = providerFunc.UId;
                            }
                        }

                        // isManaged is true only for every-change. The main link then carries
                        // on_rising with turn_on, and this extra link carries on_falling with
                        // turn_off, so a rise turns on and a fall turns off.
                        if (isManaged)
                        {
                            ManageInlinkFxStateDiagnostic(inLinkExtra, conSig);
                            inLinkExtra.DebugName = conSignal.GetDebugName();
                            inLinkExtra.UId = conSignal.UId;
                            inLinkExtra.PartNumber = conSignal.Provider.PartNumber;
                            inLinkExtra.PartNumberDisplay = conSignal.Provider.PartNumberDisplay;
                            inLinkExtra.Inverted = ManageOptionInvertedForCurrentStep(conSig);
                            inLinkExtra.InputType = functionConfigurationTagsContent;
                            // The extra link always listens for the falling edge, whatever event
                            // the option method gave the main link.
                            inLinkExtra.OutputEvent = FunctionConfigurationTagsContent.on_falling;

                            if (conSignal.Direction == Common.SignalDirections.State ||
                                conSignal.Direction == Common.SignalDirections.Diagnostic)
                            {
                                if (conSignal.Provider is Function providerFunc)
                                {
                                    inLinkExtra.DebugName = conSignal.GetDebugName() + " provided by " + providerFunc.GetDebugName();
                                    inLinkExtra.UId = providerFunc.UId;
                                }
                            }



                            // The extra link gets its output number from the same consumed signal
                            // as the main link, so both address the same output.
                            inLinkExtra.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);


                            // The extra link is added before the main one, so the function
                            // receives them in that order.
                            fun.Add(inLinkExtra, conSignal.Provider.IsActive, IsSimpleDuplineSignal(conSignal));

                        }

                        inLink.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(conSig);

                        // Inhibition properties are applied only to the main link, not to the
                        // extra one.
                        GetInhibitionProperty(conSignal, inLink, conSignal.Provider.PartNumber);

                        fun.Add(inLink, conSignal.Provider.IsActive, IsSimpleDuplineSignal(conSignal));
                    }
                }
            }
        }



        /// <summary>
        /// Sets inLink's output event and input command from the consumed signal's
        /// push-consumed-mode option. It returns true only when that option is present and set to
        /// every-change, telling the caller to add inLinkForLevel.
        /// </summary>
        protected bool SetOptionSignalPushConsumedModeModalityForDisableAutomations(
                                                                             FCInputLink inLink,
                                                                             ConsumedSignalObject conSig,
                                                                             FunctionConfigurationTagsContent functionConfigurationTagsContent,
                                                                             FCInputLink inLinkForLevel
                                                                              )
        {
            // SingleOrDefault throws if more than one option of this family is configured. If the
            // matching option is not an OptionSignalPushConsumedMode, the as-cast yields null.
            var oSignalPushConsumedMode = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == Common.OptionFamilies.Signal_PushConsumedMode) as OptionSignalPushConsumedMode;

            if (CurrentInstallation[conSig.SignalId] is Core.Signal signal)
            {
                if (oSignalPushConsumedMode != null)
                {
                    // This update runs before any of the mode flags below are read.
                    oSignalPushConsumedMode.UpdateElementForShortPulseDisabled();
                    // Level mode is checked first and wins over the other modes. It pairs the
                    // on_level event with the toggle command.
                    if (oSignalPushConsumedMode.IsLevel)
                    {
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_level;
                    }
                    else if (oSignalPushConsumedMode.IsShort && oSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                    {
                        // Keypad bell and lock signals use the rising edge instead of a short
                        // pulse.
                        if (signal.CurrentWorkMode == Common.SignalModalities.In_Real_Digital_KeyPad_Bell ||
                            signal.CurrentWorkMode == Common.SignalModalities.In_Real_Digital_KeyPad_Lock)
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                        else
                            inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    }
                    else if (oSignalPushConsumedMode.IsShortRise && oSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    else if (oSignalPushConsumedMode.IsLong && oSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                    else if (oSignalPushConsumedMode.IsVeryLong && oSignalPushConsumedMode.IsShortLongVeryLongEnabled)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                    else if (oSignalPushConsumedMode.IsEventOn)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    else if (oSignalPushConsumedMode.IsEventOff)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                    else if (oSignalPushConsumedMode.IsEveryChange)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                    else if (oSignalPushConsumedMode.IsToggle)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;

                    // This command chain is independent of the event chain above. If no branch
                    // matches, InputCommand keeps its earlier value, for example toggle in level
                    // mode.
                    if (oSignalPushConsumedMode.IsToggle)
                        inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    else if (oSignalPushConsumedMode.IsEventOn)
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    else if (oSignalPushConsumedMode.IsEventOff)
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    else if (oSignalPushConsumedMode.IsEveryChange)
                    {
                        // Every-change splits into two commands: the main link turns on and the
                        // extra link turns off.
                        inLink.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                        inLinkForLevel.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    }
                }
            }
            // The result depends only on the option, so it can be true even when the signal id
            // does not resolve to a Signal and neither link was changed.
            return oSignalPushConsumedMode != null && oSignalPushConsumedMode.IsEveryChange;

        }



    }
}
