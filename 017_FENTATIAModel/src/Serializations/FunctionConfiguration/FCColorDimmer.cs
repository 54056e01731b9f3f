/*
 * Holds five nullable colour values for a dimmer under tags s1_value to s5_value.
 * FCOptionSetDimmer uses the same tags, so only the enclosing class tells colour values from
 * option sets.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCColorDimmer : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.s1_value)]
        public int? ColorS1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s2_value)]
        public int? ColorS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s3_value)]
        public int? ColorS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s4_value)]
        public int? ColorS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s5_value)]
        public int? ColorS5 { get; set; }
    }
}
