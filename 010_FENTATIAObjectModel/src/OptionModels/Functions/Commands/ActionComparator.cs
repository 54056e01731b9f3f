using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload of the comparator: the mode, its references and hystereses (as invariant-culture
    /// text) and the delays, under the controller's short keys.
    /// </summary>
    public class ActionComparator : BaseAction
    {
        [JsonProperty("mo")]
        public int Mode { get; set; }

        [JsonProperty("hi")]
        public string RefHigh { get; set; }

        [JsonProperty("hiy")]
        public string RefHighHysPer { get; set; }

        [JsonProperty("lo")]
        public string RefLow { get; set; }

        [JsonProperty("loy")]
        public string RefLowHysPer { get; set; }

        [JsonProperty("on")]
        public int DelayOn { get; set; }

        [JsonProperty("off")]
        public int DelayOff { get; set; }
    }
}
