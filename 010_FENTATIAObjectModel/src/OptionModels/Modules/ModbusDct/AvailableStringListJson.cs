/*
 * Carries a nullable string array that Newtonsoft.Json serializes under the StringList key.
 */
namespace FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct
{
    public class AvailableStringListJson
    {
        [Newtonsoft.Json.JsonProperty("StringList")]
        public string[]? StringList { get; set; }

        public AvailableStringListJson()
        {

        }
    }
}
