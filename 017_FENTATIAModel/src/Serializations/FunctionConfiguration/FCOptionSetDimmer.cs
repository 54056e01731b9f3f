/*
 * Holds five nullable option-set values under tags s1_value to s5_value. FCColorDimmer uses the
 * same tags for colours, so only the enclosing class decides which meaning a value carries.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCOptionSetDimmer : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.s1_value)]
        public int? OptionSetS1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s2_value)]
        public int? OptionSetS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s3_value)]
        public int? OptionSetS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s4_value)]
        public int? OptionSetS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s5_value)]
        public int? OptionSetS5 { get; set; }
    }
}
