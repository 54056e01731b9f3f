/*
 * Sets an input link's command and trigger event from the options configured on a consumed signal.
 * One method handles setpoint push mode and the other handles hour-counting reset, and both follow
 * the same steps. Each finds the single option of its family on the consumed signal and resolves
 * the signal in the current installation. It then checks the option's flags in a fixed order:
 * every change, falling, long pulse, very long pulse, rising. Every path sets the input command to
 * toggle, so only the output event differs, and rising edge is the fallback.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        /// <summary>
        /// Writes InputCommand and OutputEvent on inLink for a setpoint push option and returns
        /// nothing.
        /// </summary>
        protected void SetOptionSignalSetpontPushConsumedMode(FCInputLink inLink, ConsumedSignalObject conSig,
            FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // SingleOrDefault throws if the consumed signal has more than one option in this
            // family, and gives null if it has none. The `as` cast also gives null if the option
            // is not of the expected type.
            OptionSignalTempSetpointsPushConsumedMode sigPushOption =
                conSig.ConfiguredOptions.SingleOrDefault(o =>
                    o.OptionFamily == OptionFamilies.Signal_SetpontPushConsumedMode) as
                    OptionSignalTempSetpointsPushConsumedMode;
            // The `as` cast makes currentSignal null when the installation entry is not a Signal.
            // The falling branch reads the signal's work mode, so the signal is needed here.
            Signal currentSignal = CurrentInstallation[conSig.SignalId] as Signal;
            // The flags are tested in priority order, so the first true flag wins. For example, if
            // IsEveryChange and IsFalling are both true, the event is on_every_change.
            if (sigPushOption != null && currentSignal != null)
                if (sigPushOption.IsEveryChange)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }
                else if (sigPushOption.IsFalling)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    // A push-button input that is set to falling fires on a short pulse rather
                    // than on a plain falling edge.
                    if (currentSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    else
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }
                else if (sigPushOption.IsLongPulse)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                }
                else if (sigPushOption.IsVeryLongPulse)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                }
                else if (sigPushOption.IsRising)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else
                {
                    // An option with no flag set gives the same result as IsRising.
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
            else
            {
                // If the option is missing or the signal cannot be resolved, the link defaults to
                // toggle on the rising edge.
                inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
            }
        }

        /// <summary>
        /// Maps an hour-counting reset option onto inLink, using the same flag priority and
        /// defaults as the setpoint push method above.
        /// </summary>
        protected void SetOptionSignalHourCountingResetConsumedMode(FCInputLink inLink, ConsumedSignalObject conSig,
            FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            // The same rules apply as for the setpoint lookup: a duplicate option in this family
            // throws, and an absent or mismatched option gives null.
            OptionSignalHourCountingResetConsumedMode sigPushOption =
                conSig.ConfiguredOptions.SingleOrDefault(o =>
                    o.OptionFamily == OptionFamilies.Signal_HourCountingResetConsumedMode) as
                    OptionSignalHourCountingResetConsumedMode;
            Signal currentSignal = CurrentInstallation[conSig.SignalId] as Signal;
            if (sigPushOption != null && currentSignal != null)
                if (sigPushOption.IsEveryChange)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_every_change;
                }
                else if (sigPushOption.IsFalling)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    // The push-button check reads CurrentWorkMode, which is why currentSignal must
                    // be non-null before any branch runs.
                    if (currentSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_short_pulse;
                    else
                        inLink.OutputEvent = FunctionConfigurationTagsContent.on_falling;
                }
                else if (sigPushOption.IsLongPulse)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_long_pulse;
                }
                else if (sigPushOption.IsVeryLongPulse)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_very_long_pulse;
                }
                else if (sigPushOption.IsRising)
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
                else
                {
                    inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                    inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
                }
            else
            {
                // Without the option or the signal, the reset is triggered by toggle on the rising
                // edge.
                inLink.InputCommand = FunctionConfigurationTagsContent.toggle.ToString();
                inLink.OutputEvent = FunctionConfigurationTagsContent.on_rising;
            }
        }
    }
}
