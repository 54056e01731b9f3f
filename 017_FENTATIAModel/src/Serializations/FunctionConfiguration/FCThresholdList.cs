/*
 * Holds five optional threshold values, each a nullable double under its own tag: off, three
 * numbered levels and a manual one. The empty constructor leaves all of them null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCThresholdList : FCSerializableBase
    {

        public FCThresholdList()
        {
        }

        [SerializationTag(FunctionConfigurationTags.t_off)]
        public double? TOff { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_1)]
        public double? T1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_2)]
        public double? T2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_3)]
        public double? T3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_manual)]
        public double? TManual { get; set; }

    }
}
