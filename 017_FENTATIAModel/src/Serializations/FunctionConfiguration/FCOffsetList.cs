/*
 * Holds five nullable double offsets (off, T1 to T3, and manual), named like the bool flags in
 * FCThresoldEnableList. The empty constructor leaves every offset null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCOffsetList : FCSerializableBase
    {
        public FCOffsetList()
        {
        }

        [SerializationTag(FunctionConfigurationTags.t_off_offset)]
        public double? TOffOffset { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_1_offset)]
        public double? T1Offset { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_2_offset)]
        public double? T2Offset { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_3_offset)]
        public double? T3Offset { get; set; }

        [SerializationTag(FunctionConfigurationTags.t_manual_offset)]
        public double? TManualOffset { get; set; }
    }
}
