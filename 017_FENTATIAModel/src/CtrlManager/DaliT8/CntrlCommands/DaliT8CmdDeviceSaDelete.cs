/*
 * DeviceSaDelete command for a single index. DaliT8Helper passes CommandData.Index, and the JSON
 * carries sm, ss, c and ri. Updating from JSON overlays only the matching keys onto this instance.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDeviceSaDelete : DaliT8CmdBase
    {
        public DaliT8CmdDeviceSaDelete(int sinMod, int sinSub, int index)
        {
            Command = DaliT8CmdTags.DeviceSaDelete;
            SinMod = sinMod;
            SinSub = sinSub;
            Index = index;
        }
        [JsonProperty("ri")]
        public int Index { get; set; }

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
