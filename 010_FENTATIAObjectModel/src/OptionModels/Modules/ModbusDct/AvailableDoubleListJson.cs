/*
 * Holds a nullable array of doubles that Newtonsoft.Json reads and writes under the key
 * DoubleList.
 */
namespace FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct
{
    public class AvailableDoubleListJson
    {
        [Newtonsoft.Json.JsonProperty("DoubleList")]
        public double[]? DoubleList { get; set; }

        public AvailableDoubleListJson()
        {

        }
    }
}
