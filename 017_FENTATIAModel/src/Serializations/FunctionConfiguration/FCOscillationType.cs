/*
 * Holds an oscillation pattern: a signal state plus on and off times, with an optional off-delay
 * action and an optional reset flag.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.oscillation_type)]
    internal class FCOscillationType : FCSerializableBase
    {

        /// <summary>
        /// SignalState, TOn and TOff are not nullable, so a fresh instance reports 0 for each
        /// rather than null.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.signal_state)]
        public int SignalState { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_on)]
        public int TOn { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_off)]
        public int TOff { get; set; }

        [SerializationTag(FunctionConfigurationTags.action_delay_off)]
        public int? ActionDelayOff { get; set; }

        [SerializationTag(FunctionConfigurationTags.reset_delay_off)]
        public bool? ResetDelayOff { get; set; }
    }
}
