/*
 * ResetGateway command carrying only sm, ss and c. DaliT8Helper.GetCmdString creates it for the
 * ResetGateway tag and returns its serialized JSON immediately.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    class DaliT8CmdResetGateway : DaliT8CmdBase
    {
        public DaliT8CmdResetGateway(int sinMod, int sinSub)
        {
            Command = DaliT8CmdTags.ResetGateway;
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
