/*
 * Feedback token for activation progress: activity code, step, step count, progress, error code
 * and a message, each under a one-letter JSON key.
 */
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Activation;

public class ActivationProgressToken : TaskTokenFeedback {
    public const string TokenTypeName = "ActivationProgressToken";

    public ActivationProgressToken() {
        TokenType = TokenTypeName;
        // Msg starts as an empty string, so it is non-null until a caller sets it.
        Msg = "";
    }

    [JsonProperty("a")]
    public int ActivityCode { get; set; }

    [JsonProperty("s")]
    public int ActivityStep { get; set; }

    [JsonProperty("t")]
    public int ActivitySteps { get; set; }

    [JsonProperty("p")]
    public int ActivityProgress { get; set; }

    [JsonProperty("e")]
    public int ErrorCode { get; set; }

    [JsonProperty("m")]
    public string Msg { get; set; }
}
