/*
 * WriteGroups command with no fields beyond SinMod, SinSub and the tag. GetCmdString builds it and
 * returns the JSON made of sm, ss and c.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdWriteGroups : DaliT8CmdBase
    {
        public DaliT8CmdWriteGroups(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.WriteGroups;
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
