/*
 * Represents a switch action command that holds one string sub-command named by
 * SwitchOptionHelper.SwitchAction, and converts it to and from
 * SwitchActionCommandForSerialization. The parameterless constructor registers the sub-command,
 * and Value looks it up by the same name.
 */
using Newtonsoft.Json.Linq;
using FENTATIA.Assets.Commands;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.Commands
{
    public class SwitchActionCommand : OptionCommand
    {
        public SwitchActionCommand() : base()
        {
            AddCommand(new AssetCommandString(SwitchOptionHelper.SwitchAction));
        }

        /// <summary>
        /// Chains to the parameterless constructor so the sub-command exists before the parameter
        /// id is assigned.
        /// </summary>
        public SwitchActionCommand(int parameterId) : this()
        {
            ParameterId = parameterId;
        }

        public AssetCommandString Value => GetCommand(SwitchOptionHelper.SwitchAction) as AssetCommandString;

        public override CommandForSerialization GetAsCommandForSerialization()
        {
            return new SwitchActionCommandForSerialization(ParameterId, Value.Value);
        }

        public override void SetFromCommandForSerialization(JToken cmd)
        {
            SwitchActionCommandForSerialization cmdSerialized = cmd.ToObject<SwitchActionCommandForSerialization>();
            ParameterId = cmdSerialized.uniqueId;
            Value.Value = cmdSerialized.Value;
        }

    }
}
