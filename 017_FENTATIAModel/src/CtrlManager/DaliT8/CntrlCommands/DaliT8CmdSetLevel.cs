/*
 * SetLevel command that sends an address, a level and a Tc value under keys a, l and t, next to
 * sm, ss and c. DaliT8Helper takes all three from the matching CommandData fields Add, Level and
 * Tc.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdSetLevel : DaliT8CmdBase
    {
        public DaliT8CmdSetLevel(int sinMod, int sinSub, int add, int level, int tc)
        {
            Command = DaliT8CmdTags.SetLevel;
            SinMod = sinMod;
            SinSub = sinSub;
            Add = add;
            Level = level;
            Tc = tc;
        }
        [JsonProperty("a")]
        public int Add { get; set; }

        [JsonProperty("l")]
        public int Level { get; set; }

        [JsonProperty("t")]
        public int Tc { get; set; }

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
