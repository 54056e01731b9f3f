/*
 * Holds a nullable on time, off time and start state for an oscillator. The empty constructor sets
 * nothing, so all three start as null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCOscillatorParams : FCSerializableBase
    {

        public FCOscillatorParams()
        {
        }

        [SerializationTag(FunctionConfigurationTags.time_on)]
        public int? TimeOn { get; set; }

        [SerializationTag(FunctionConfigurationTags.time_off)]
        public int? TimeOff { get; set; }

        [SerializationTag(FunctionConfigurationTags.start_state)]
        public int? StartSate { get; set; }

    }
}
