/*
 * Test command that carries just sm, ss and c. DaliT8Helper.GetCmdString creates it for the Test
 * tag and returns the JSON at once.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdTest : DaliT8CmdBase
    {
        public DaliT8CmdTest(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.Test;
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
