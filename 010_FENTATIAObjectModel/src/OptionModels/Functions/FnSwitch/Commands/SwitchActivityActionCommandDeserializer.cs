/*
 * Turns a JSON array of serialized switch actions into SwitchActionCommand objects, one per
 * element, in array order. Each new command registers its sub-command in its constructor and then
 * takes its parameter id and value from its token. An empty array yields an empty list.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.Commands
{
    public class SwitchActivityActionCommandDeserializer : IActivityCommandsDeserializer
    {
        public IEnumerable<OptionCommand> GetCommands(JArray jCmds)
        {
            List<SwitchActionCommand> aCmds = new List<SwitchActionCommand>();

            foreach (JToken cmd in jCmds)
            {
                SwitchActionCommand aCmd = new SwitchActionCommand();
                aCmd.SetFromCommandForSerialization(cmd);
                aCmds.Add(aCmd);
            }
            return aCmds;
        }

    }
}
