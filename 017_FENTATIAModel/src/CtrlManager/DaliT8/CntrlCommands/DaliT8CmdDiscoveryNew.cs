/*
 * DiscoveryNew command that carries nothing beyond sm, ss and c. GetCmdString builds and
 * serializes it in one step, and PopulateObject keeps values whose keys are absent.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDiscoveryNew : DaliT8CmdBase
    {
        public DaliT8CmdDiscoveryNew(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.DiscoveryNew;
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
