/*
 * Holds a soft-start ramp time for each of the five scenes S1 to S5. The properties are plain
 * ints, so a new instance has every ramp time at 0 rather than unset.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCSoftStartTimer : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.ramp_time_s1)]
        public int SoftStartS1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s2)]
        public int SoftStartS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s3)]
        public int SoftStartS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s4)]
        public int SoftStartS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.ramp_time_s5)]
        public int SoftStartS5 { get; set; }

    }
}
