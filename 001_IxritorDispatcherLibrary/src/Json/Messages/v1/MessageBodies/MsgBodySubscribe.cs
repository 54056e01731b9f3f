/*
 * Subscribe body; the flag is serialised as "new", with false meaning unsubscribe.
 */
using Newtonsoft.Json;

namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    internal class MsgBodySubscribe : IBody
    {
        [JsonProperty("socketname")]
        public string SocketName { get; set; }
        
        [JsonProperty("new")]
        public bool Subscribe { get; set; } = true;
    }
}
