/*
 * Stores one optional dimmer value for each scene, S1 through S5, each under its own s-value tag.
 * A null leaves that scene's value unset.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCSceneDimmer : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.s1_value)]
        public int? SceneS1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s2_value)]
        public int? SceneS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s3_value)]
        public int? SceneS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s4_value)]
        public int? SceneS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.s5_value)]
        public int? SceneS5 { get; set; }
    }

}
