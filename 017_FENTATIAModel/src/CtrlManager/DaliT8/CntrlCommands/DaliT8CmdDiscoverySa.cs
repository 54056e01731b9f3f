/*
 * DiscoverySa command made of just SinMod, SinSub and the tag. DaliT8Helper builds it and returns
 * its JSON with keys sm, ss and c.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdDiscoverySa : DaliT8CmdBase
    {
        public DaliT8CmdDiscoverySa(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.DiscoverySa;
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
