/*
 * Base for DaliT8 commands: holds SinMod, SinSub and a command tag under the JSON keys sm, ss and
 * c. Subclasses add their own keys and implement both JSON methods.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
    public abstract class DaliT8CmdBase
    {
        [JsonProperty("sm")]
        public int SinMod { get; set; }
        [JsonProperty("ss")]
        public int SinSub { get; set; }
        [JsonProperty("c")]
        public string Command { get; set; }

        public abstract void UpdateFromSerializedObject(string jSonText);
        public abstract string GetSerializedObject();
    }
}
