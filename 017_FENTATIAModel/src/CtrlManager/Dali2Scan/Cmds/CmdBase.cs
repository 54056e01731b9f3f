/*
 * Base class for Dali2 scan commands: holds a command name and the GwSin and GwSa values under the
 * JSON keys cmd, gs and ga.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Cmds
{
    public abstract class CmdBase

    {
        [JsonProperty("cmd")]
        public string Cmd { get; set; }
        [JsonProperty("gs")]
        public int GwSin { get; set; }
        [JsonProperty("ga")]
        public int GwSa { get; set; }

        public abstract void UpdateFromSerializedObject(string jSonText);
        public abstract string GetSerializedObject();
    }
}
