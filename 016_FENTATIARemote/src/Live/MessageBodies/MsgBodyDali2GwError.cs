using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Error Err reported by the DALI-2 gateway GwSin; it ends the running command job.
    /// </summary>
    public class MsgBodyDali2GwError : IBody
    {
        [JsonProperty("gs")]
        public int GwSin { get; set; }
        [JsonProperty("err")]
        public int Err { get; set; }
    }
}
