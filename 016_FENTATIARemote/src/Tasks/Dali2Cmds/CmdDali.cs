/*
 * One command entry for the Cmds list of the Dali2Cmds StartToken, serialized with short JSON
 * keys.
 */
using Newtonsoft.Json;

namespace FENTATIA.Remote.Tasks.Dali2Cmds;

public class CmdDali {

    public CmdDali() { }

    /// <summary>
    /// The three-value constructor leaves InstAdd at 0. No constructor sets DevAddTyp or
    /// InstAddTyp, so they stay 0 unless assigned afterwards.
    /// </summary>
    public CmdDali(int add, int opDataCode, int cmdCode) {
        DevAdd = add;
        OpDataCode = opDataCode;
        CmdCode = cmdCode;
    }

    public CmdDali(int devSa, int instNum, int opDataCode, int cmdCode) {
        DevAdd = devSa;
        InstAdd = instNum;
        OpDataCode = opDataCode;
        CmdCode = cmdCode;
    }

    /// <summary>
    /// Every instance, whichever constructor built it, starts with Priority 2.
    /// </summary>
    [JsonProperty("p")]
    public int Priority { get; set; } = 2;

    [JsonProperty("da")]
    public int DevAdd { get; set; }
    [JsonProperty("dat")]
    public int DevAddTyp { get; set; }
    [JsonProperty("ia")]
    public int InstAdd { get; set; }
    [JsonProperty("iat")]
    public int InstAddTyp { get; set; }
    [JsonProperty("odc")]
    public int OpDataCode { get; set; }
    [JsonProperty("cc")]
    public int CmdCode { get; set; }
}
