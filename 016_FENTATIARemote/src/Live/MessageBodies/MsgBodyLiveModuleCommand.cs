using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// A command to one module or signal, named by its id; the message type says which command.
    /// </summary>
    public class MsgBodyLiveModuleCommand : IBody
    {
        public MsgBodyLiveModuleCommand(int id)
        {
            Id = id;
        }

        [JsonProperty("i")]
        public int Id { get; set; }
    }
}
