/*
 * Stop command. The constructor sets only the tag, so SinMod and SinSub serialize as 0 under sm
 * and ss, whatever values DaliT8Helper holds.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdStop : DaliT8CmdBase
    {
        public DaliT8CmdStop()
        {
            Command = DaliT8CmdTags.Stop;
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
