/*
 * Ping body; the counter is serialised under the JSON name "count".
 */
using Newtonsoft.Json;

namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    public class MsgBodyPing : IBody
    {
        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
