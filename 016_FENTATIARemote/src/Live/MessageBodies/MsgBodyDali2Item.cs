using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// One record found by a DALI-2 scan: Item names its kind ("gear", "geartc8", "dev", "inst"),
    /// Obj is the record as a JSON object, decoded by the receiver into the record class.
    /// </summary>
    public class MsgBodyDali2Item : IBody
    {
        [JsonProperty("item")]
        public string Item { get; set; }
        [JsonProperty("obj")]
        public object Obj { get; set; }
    }
}
