/*
 * Gathers asset commands for one parameter, identified by ParameterId. AddCommand replaces any
 * stored command that has the same target asset name. The typed overloads ask an asset for its
 * command, set the new value on it and store it. GetOptionCommand builds a full set from a
 * function option's managed assets. The serialization hooks are virtual defaults that return null
 * or do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Assets.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.ObjectModel.OptionModels.OptionCommands
{
    public class OptionCommand
    {
        public OptionCommand()
        {
            AssetCommands = new List<AssetCommand>();
        }

        public int ParameterId { get; set; }
        public IList<AssetCommand> AssetCommands { get; private set; }

        public void AddCommand(AssetCommand cmd)
        {
            // SingleOrDefault throws if two stored commands already share this name. AddCommand
            // itself never creates duplicates: it removes the old entry and appends the new one at
            // the end of the list.
            AssetCommand ac = AssetCommands.SingleOrDefault(c => c.TargetAssetName == cmd.TargetAssetName);
            if (ac != null)
            {
                AssetCommands.Remove(ac);
            }
            AssetCommands.Add(cmd); 
        }

        public void AddCommand(AssetInt asset, int valueToSet)
        {
            // If the asset returns a command of another type, the as cast gives null and the next
            // line throws a NullReferenceException.
            AssetCommandInt cmd = asset.GetCommand() as AssetCommandInt;
            cmd.Value = valueToSet;
            AddCommand(cmd);
        }

        public void AddCommand(AssetDouble asset, double valueToSet)
        {
            AssetCommandDouble cmd = asset.GetCommand() as AssetCommandDouble;
            cmd.Value = valueToSet;
            AddCommand(cmd);
        }

        public void AddCommand(AssetDateTime asset, System.DateTime valueToSet)
        {
            AssetCommandDateTime cmd = asset.GetCommand() as AssetCommandDateTime;
            cmd.Value = valueToSet;
            AddCommand(cmd);
        }

        public void AddCommand(AssetString asset, string valueToSet)
        {
            AssetCommandString cmd = asset.GetCommand() as AssetCommandString;
            cmd.Value = valueToSet;
            AddCommand(cmd);
        }

        public void AddCommand(AssetBool asset, bool valueToSet)
        {
            AssetCommandBool cmd = asset.GetCommand() as AssetCommandBool;
            cmd.Value = valueToSet;
            AddCommand(cmd);
        }

        public static OptionCommand GetOptionCommand(FunctionOptionBase fob)
        {
            OptionCommand optCmd = new OptionCommand
            {
                ParameterId = fob.ParameterId.Value
            };
            IEnumerable<Asset> assets = fob.GetManagedAssets();
            foreach (var a in assets)
            {
                // The ParameterId asset is skipped because its value is already copied into the
                // ParameterId property above.
                if (a.Name != "ParameterId")
                {
                    optCmd.AddCommand(a.GetCommand());
                }
            }
            return optCmd;
        }

        public AssetCommand GetCommand(string targetAssetName)
        {
            // Returns null when no stored command targets the given name.
            return AssetCommands.FirstOrDefault(c => c.TargetAssetName == targetAssetName);
        }

        #region traceable

        public virtual CommandForSerialization GetAsCommandForSerialization()
        {
            return null;
        }

        public virtual void SetFromCommandForSerialization(Newtonsoft.Json.Linq.JToken cmd)
        {
        }

        #endregion traceable
    }
}
