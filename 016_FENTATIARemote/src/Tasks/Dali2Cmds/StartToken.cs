/*
 * Input token that starts the Dali2Cmds task. It carries a type string, GwSin, the list of CmdDali
 * commands, and several addresses and counters, each under a short JSON key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Dali2Cmds;

public class StartToken : TaskInputToken {

    /// <summary>
    /// The inst parameter is stored in InstIndex. The command list is kept as given, not copied, so
    /// later changes by the caller show up in the token.
    /// </summary>
    public StartToken(
        string typ,
        int gwSin,
        IList<CmdDali> cmds,
        int gearSa,
        int gearSaNew,
        int devSa,
        int inst,
        int taskDone,
        int taskTot
    ) {
        // The type name here is a literal, with no public constant to compare against.
        TokenType = "StartTaskDali2CmdsToken";
        Typ = typ;
        GwSin = gwSin;
        Cmds = cmds;
        GearSa = gearSa;
        GearSaNew = gearSaNew;
        DevSa = devSa;
        InstIndex = inst;
        TaskDone = taskDone;
        TaskTot = taskTot;
    }

    [JsonProperty("typ")]
    public string Typ { get; set; }

    [JsonProperty("gs")]
    public int GwSin { get; set; }

    [JsonProperty("cmds")]
    public IList<CmdDali> Cmds { get; set; }

    [JsonProperty("gsa")]
    public int GearSa { get; set; }

    [JsonProperty("gsan")]
    public int GearSaNew { get; set; }

    [JsonProperty("dsa")]
    public int DevSa { get; set; }

    [JsonProperty("ii")]
    public int InstIndex { get; set; }

    [JsonProperty("td")]
    public int TaskDone { get; set; }

    [JsonProperty("tt")]
    public int TaskTot { get; set; }
}
