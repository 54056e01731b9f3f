/*
 * Holds four nullable calibration percentages with the same shift as FCLuxCalibratedScene:
 * cal_table_percentage_1 fills SceneS2 through cal_table_percentage_4 filling SceneS5. The two
 * classes share property names but not tags.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCRefPercentage : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.cal_table_percentage_1)]
        public int? SceneS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_percentage_2)]
        public int? SceneS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_percentage_3)]
        public int? SceneS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_percentage_4)]
        public int? SceneS5 { get; set; }
    }
}
