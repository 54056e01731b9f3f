/*
 * Feedback token for HsBus discovery progress, reported as four integers (task status, submasters,
 * devices and sync) under one-letter JSON keys.
 */
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryHsBus;

public class ProgressToken : TaskTokenFeedback {
    public const string TokenTypeName = "DiscoveryHsBusProgressToken";

    public ProgressToken() {
        TokenType = TokenTypeName;
    }
    [JsonProperty("k")]
    public int TaskStatus { get; set; }

    [JsonProperty("s")]
    public int Submasters { get; set; }

    [JsonProperty("d")]
    public int Devices { get; set; }

    [JsonProperty("y")]
    public int Sync { get; set; }
}
