using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Progress of a scan for DALI-2 gateways: its step, the progress within it and the gateways
    /// found so far.
    /// </summary>
    public class MsgBodyDali2GwScanProgress : IBody
    {
        [JsonProperty("st")]
        public int State { get; set; }
        [JsonProperty("pr")]
        public int Progress { get; set; }
        [JsonProperty("gf")]
        public int GatewayFound { get; set; }
    }
}
