/*
 * Feedback token that carries a discovery result as a JObject under key "r", so its content stays
 * an untyped JSON tree.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryHsBus;

public class ResultToken : TaskTokenFeedback {
    public const string TokenTypeName = "DiscoveryHsBusResultToken";

    public ResultToken() {
        TokenType = TokenTypeName;
    }

    [JsonProperty("r")]
    public JObject Content { get; set; }
}
