/*
 * Builds the Discovery command. The constructor fixes cmd to "Discovery" and sets mode, GwSin and
 * GwSa. Newtonsoft writes it as JSON with keys cmd, gs, ga and m, or overlays received JSON onto
 * it.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Cmds
{
    public class CmdDiscovery : CmdBase

    {
        public CmdDiscovery(int mode, int gwSin, int gwSa)
        {
            Cmd = "Discovery";
            Mode = mode;
            GwSin = gwSin;
            GwSa = gwSa;
        }

        [JsonProperty("m")]
        public int Mode { get; set; }
        
        public override string GetSerializedObject()
        {
            return JsonConvert.SerializeObject(this);
        }

        public override void UpdateFromSerializedObject(string jSonText)
        {
            JsonConvert.PopulateObject(jSonText, this);
        }
    }
}
