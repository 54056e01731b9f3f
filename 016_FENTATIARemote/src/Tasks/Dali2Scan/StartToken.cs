/*
 * Input token that starts the Dali2Scan task. It carries GwSin under key "gs" and an integer mode
 * under "m"; its type name is a literal.
 */
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2Scan;

public class StartToken : TaskInputToken {

    [JsonProperty("gs")]
    public int GwSin { get; set; }

    [JsonProperty("m")]
    public int Mode { get; set; }


    public StartToken(int gwSin, int mode) {
        TokenType = "StartTaskDali2ScanToken";
        GwSin = gwSin;
        Mode = mode;
    }
}
