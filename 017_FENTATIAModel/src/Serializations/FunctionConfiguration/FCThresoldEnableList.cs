/*
 * Holds five nullable bool flags (off, T1 to T3, and manual), named like the offsets in
 * FCOffsetList. Because they are nullable, each flag can be true, false or unset, and the empty
 * constructor leaves all of them unset.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCThresoldEnableList : FCSerializableBase
    {
        public FCThresoldEnableList()
        {
        }

        [SerializationTag(FunctionConfigurationTags.t_off)]
        public bool? TOff { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_1)]
        public bool? T1 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_2)]
        public bool? T2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_3)]
        public bool? T3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_manual)]
        public bool? TManual { get; set; }
    }
}
