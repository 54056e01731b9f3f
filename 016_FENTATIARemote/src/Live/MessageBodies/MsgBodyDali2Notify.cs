using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Notification of a running DALI-2 scan: Item names what Obj holds ("scan": the scan
    /// progress), Obj is the JSON object itself, decoded by the receiver.
    /// </summary>
    public class MsgBodyDali2Notify : IBody
    {
        [JsonProperty("item")]
        public string Item { get; set; }
        [JsonProperty("obj")]
        public object Obj { get; set; }
    }
}
