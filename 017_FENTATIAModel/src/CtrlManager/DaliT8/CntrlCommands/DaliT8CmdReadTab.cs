/*
 * ReadTab command with no fields of its own. The JSON is sm, ss and c. GetCmdString is where it
 * gets created and serialized.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdReadTab : DaliT8CmdBase
    {
        public DaliT8CmdReadTab(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.ReadTab;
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
