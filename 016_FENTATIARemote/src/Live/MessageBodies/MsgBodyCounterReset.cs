using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// The controller's answer to a LiveCounterReset: the counter's id and the result code
    /// (0 done, 1 unknown id, 2 not a counter, 3 error, 4 feature not enabled).
    /// </summary>
    public class MsgBodyCounterReset : IBody
    {
        [JsonProperty("i")]
        public int Id { get; set; }

        public int ReturnCode { get; set; }
    }
}
