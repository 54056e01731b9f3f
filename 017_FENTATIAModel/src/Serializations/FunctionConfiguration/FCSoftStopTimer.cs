/*
 * Mirrors the soft-start timer for stopping: five ramp times for scenes S1 to S5 under the same
 * ramp_time tags. Each defaults to 0, since none is nullable.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCSoftStopTimer : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.ramp_time_s1)]
        public int SoftStopS1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s2)]
        public int SoftStopS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s3)]
        public int SoftStopS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s4 )]
        public int SoftStopS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s5)]
        public int SoftStopS5 { get; set; }

    }
}
