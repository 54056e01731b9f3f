/*
 * Input token that starts the HsBus discovery, with one flag for a full run and one for removing
 * devices that are not connected, under keys "f" and "r".
 */
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.DiscoveryHsBus;

public class StartToken : TaskInputToken {
    public const string TokenTypeName = "DiscoveryHsBusStartToken";

    [JsonProperty("f")]
    public bool Full { get; set; }
    [JsonProperty("r")]
    public bool RemoveNotConnected { get; set; }


    public StartToken(bool full, bool remove) {
        TokenType = TokenTypeName;
        Full = full;
        RemoveNotConnected = remove;
    }
}
