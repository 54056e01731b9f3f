/*
 * Carries a nullable int array that Newtonsoft.Json serializes under the IntList key.
 */
namespace FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct
{
    public class AvailableIntListJson
    {
        [Newtonsoft.Json.JsonProperty("IntList")]
        public int[]? IntList { get; set; }

        public AvailableIntListJson()
        {

        }
    }
}
