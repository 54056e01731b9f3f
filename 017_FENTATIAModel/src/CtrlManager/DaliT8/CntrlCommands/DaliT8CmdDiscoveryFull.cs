/*
 * DiscoveryFull command with only sm, ss and c. DaliT8Helper.GetCmdString creates it and
 * serializes it straight away. UpdateFromSerializedObject overwrites those three properties from
 * any matching keys.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDiscoveryFull : DaliT8CmdBase
    {
        public DaliT8CmdDiscoveryFull(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.DiscoveryFull;            
            SinMod = sinMod;
            SinSub = sinSub;
        }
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
