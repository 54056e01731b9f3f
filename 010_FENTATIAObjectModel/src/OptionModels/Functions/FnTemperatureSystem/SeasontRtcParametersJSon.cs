/*
 * Holds winter and summer season bounds as separate month and day integers, serialized by
 * Newtonsoft.Json under short keys kept in public constants; the constructor only forwards the
 * system name, owner id and uid to the base parameter.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    public class SeasontRtcParametersJSon : JSonParameter
    {
        public SeasontRtcParametersJSon(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {

        }
        /// <summary>
        /// Each constant is the JSON key of the property below it, so changing a value renames the
        /// stored field and data saved under the old key no longer binds.
        /// </summary>
        public const string FieldWinterStartMonth = "wsm";
        [JsonProperty(FieldWinterStartMonth)]
        public int WinterStartMonth { get; set; }
        public const string FieldWinterStartDay = "wsd";
        [JsonProperty(FieldWinterStartDay)]
        public int WinterStartDay { get; set; }
        public const string FieldWinterEndMonth = "wem";
        [JsonProperty(FieldWinterEndMonth)]
        public int WinterEndMonth { get; set; }
        public const string FieldWinterEndDay = "wed";
        [JsonProperty(FieldWinterEndDay)]
        public int WinterEndDay { get; set; }


        /// <summary>
        /// Summer follows the winter layout; nothing here limits month or day ranges.
        /// </summary>
        public const string FieldSummerStartMonth = "ssm";
        [JsonProperty(FieldSummerStartMonth)]
        public int SummerStartMonth { get; set; }
        public const string FieldSummerStartDay = "ssd";
        [JsonProperty(FieldSummerStartDay)]
        public int SummerStartDay { get; set; }
        public const string FieldSummerEndMonth = "sem";
        [JsonProperty(FieldSummerEndMonth)]
        public int SummerEndMonth { get; set; }
        public const string FieldSummerEndDay = "sed";
        [JsonProperty(FieldSummerEndDay)]
        public int SummerEndDay { get; set; }
    }
}
