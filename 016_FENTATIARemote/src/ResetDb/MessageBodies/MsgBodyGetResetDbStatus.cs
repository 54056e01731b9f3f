/*
 * Body of a GetResetDbStatus message: a single flag, serialized under the JSON key "s".
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.ResetDb.MessageBodies;

public class MsgBodyGetResetDbStatus : IBody {
    [JsonProperty("s")]
    public bool Status { get; set; }
}
