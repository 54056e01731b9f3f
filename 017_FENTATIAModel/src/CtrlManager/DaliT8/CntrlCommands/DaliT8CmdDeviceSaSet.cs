/*
 * DeviceSaSet command that carries both an address and an index, under keys a and ri next to sm,
 * ss and c. DaliT8Helper supplies CommandData.Add and CommandData.Index in that order, which
 * matches the constructor's add-then-index parameters.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDeviceSaSet : DaliT8CmdBase
    {
        public DaliT8CmdDeviceSaSet(int sinMod, int sinSub, int add, int index)
        {
            Command = DaliT8CmdTags.DeviceSaSet;
            SinMod = sinMod;
            SinSub = sinSub;
            Add = add;
            Index = index;
        }
        [JsonProperty("a")]
        public int Add { get; set; }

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
