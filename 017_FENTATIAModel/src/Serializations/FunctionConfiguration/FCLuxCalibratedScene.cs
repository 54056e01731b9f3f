/*
 * Holds four nullable measured calibration values. Tags numbered 1 to 4 map to properties numbered
 * S2 to S5, so cal_table_measured_1 fills SceneS2; FCLuxRef and FCRefPercentage share this shift
 * of one.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCLuxCalibratedScene : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.cal_table_measured_1)]
        public int? SceneS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_measured_2)]
        public int? SceneS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_measured_3)]
        public int? SceneS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_measured_4)]
        public int? SceneS5 { get; set; }
    }
}
