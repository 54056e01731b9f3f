/*
 * Holds four nullable reference calibration values with the same shift of one:
 * cal_table_reference_1 fills LuxRefS2 and cal_table_reference_4 fills LuxRefS5.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCLuxRef : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.cal_table_reference_1)]
        public int? LuxRefS2 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_reference_2)]
        public int? LuxRefS3 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_reference_3)]
        public int? LuxRefS4 { get; set; }

        [SerializationTag(FunctionConfigurationTags.cal_table_reference_4)]
        public int? LuxRefS5 { get; set; }
    }
}
