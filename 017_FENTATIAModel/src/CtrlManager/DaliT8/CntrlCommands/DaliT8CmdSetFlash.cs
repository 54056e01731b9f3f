/*
 * SetFlash command that adds a target address under key a. DaliT8Helper fills it from
 * CommandData.Add, and the JSON holds sm, ss, c and a. Updating from JSON overwrites only keys
 * present.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdSetFlash : DaliT8CmdBase
    {
        public DaliT8CmdSetFlash(int sinMod, int sinSub, int add)
        {
            Command = DaliT8CmdTags.SetFlash;
            SinMod = sinMod;
            SinSub = sinSub;
            Add = add;            
        }
        [JsonProperty("a")]
        public int Add { get; set; }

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
