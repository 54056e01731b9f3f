using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload of the math function: the action bit mask and its four values (as
    /// invariant-culture text).
    /// </summary>
    public class ActionMath : BaseAction
    {
        [JsonProperty("act")]
        public int Action { get; set; }

        [JsonProperty("v1")]
        public string Val1 { get; set; }

        [JsonProperty("v2")]
        public string Val2 { get; set; }

        [JsonProperty("v3")]
        public string Val3 { get; set; }

        [JsonProperty("v4")]
        public string Val4 { get; set; }
    }
}
