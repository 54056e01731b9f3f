/*
 * Builds the BasicInfo command for one DaliSa under a GwSa. The constructor does not set GwSin, so
 * it serializes as 0 under key gs unless it is assigned afterwards.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Cmds
{
    public class CmdGetBasicInfo : CmdBase

    {
        public CmdGetBasicInfo(int gwSa, int daliSa)
        {
            Cmd = "BasicInfo";
            GwSa = gwSa;
            DaliSa = daliSa;
        }

        [JsonProperty("da")]
        public int DaliSa { get; set; }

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
