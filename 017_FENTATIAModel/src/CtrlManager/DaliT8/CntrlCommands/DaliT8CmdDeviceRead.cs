/*
 * DeviceRead command for one device index. DaliT8Helper.GetCmdString builds it from
 * CommandData.Index, and its JSON holds sm, ss, c and ri. UpdateFromSerializedObject overwrites
 * only the keys present in the given text.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDeviceRead : DaliT8CmdBase
    {
        public DaliT8CmdDeviceRead(int sinMod, int sinSub, int index)
        {
            Command = DaliT8CmdTags.DeviceRead;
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
