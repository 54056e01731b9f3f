/*
 * Output token that ends the Dali2ScanGws task. It carries one GatewayItem per gateway, each with
 * Sin, Sa, an Fw string and a connection flag under short JSON keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2ScanGws;

public class EndToken : TaskOutputToken {
    public const string TokenTypeName = "EndTaskDali2ScanGwsToken";

    public EndToken() {
        TokenType = TokenTypeName;
        // Gws starts as an empty list, so a token with no gateways holds an empty collection
        // rather than null.
        Gws = new List<GatewayItem>();
    }

    [JsonProperty("gws")]
    public List<GatewayItem> Gws { get; set; }
}

public class GatewayItem {

    [JsonProperty("gs")]
    public int Sin { get; set; }

    [JsonProperty("ga")]
    public int Sa { get; set; }

    [JsonProperty("gf")]
    public string Fw { get; set; }

    [JsonProperty("gc")]
    public bool Connected { get; set; }
}
