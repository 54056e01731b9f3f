 /*
  * Wraps five integer sub-commands for a smart light action and converts them to and from a flat
  * serializable object. The command registers its sub-commands by name in its constructor and
  * reads them back by the same names. GetAsCommandForSerialization copies their values into a
  * SmartLightActionCommandForSerialization, and SetFromCommandForSerialization fills them from a
  * JSON token. The deserializer class applies the latter to each element of a JSON array.
  */
 using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets.Commands;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands
{
    public class SmartLightActionCommand : OptionCommand
    {
        /// <summary>
        /// These names must match the strings the getters below pass to GetCommand, or the getters
        /// will not reach the registered sub-commands.
        /// </summary>
        public SmartLightActionCommand()
        {
            this.AddCommand(new AssetCommandInt("Level"));
            this.AddCommand(new AssetCommandInt("Colour"));
            this.AddCommand(new AssetCommandInt("Enable"));
            this.AddCommand(new AssetCommandInt("ActionType"));
            this.AddCommand(new AssetCommandInt("Option"));
        }

        public SmartLightActionCommand(int parameterId) : this()
        {
            this.ParameterId = parameterId;
        }

        public AssetCommandInt Level
        {
            get
            {
                return this.GetCommand("Level") as AssetCommandInt;
            }
        }

        public AssetCommandInt Colour
        {
            get
            {
                return this.GetCommand("Colour") as AssetCommandInt;
            }
        }

        public AssetCommandInt Enable
        {
            get
            {
                return this.GetCommand("Enable") as AssetCommandInt;
            }
        }

        public AssetCommandInt Option
        {
            get
            {
                return this.GetCommand("Option") as AssetCommandInt;
            }
        }

        public AssetCommandInt ActionType
        {
            get
            {
                return this.GetCommand("ActionType") as AssetCommandInt;
            }
        }

        public override CommandForSerialization GetAsCommandForSerialization()
        {
            // Arguments are positional and must follow the constructor order paramId, level, tc,
            // option, enable, actionType. Colour travels as tc and ActionType as type, so swapping
            // two ints here silently exchanges fields.
            return new SmartLightActionCommandForSerialization(this.ParameterId,
                                                               this.Level.Value,
                                                               this.Colour.Value,
                                                               this.Option.Value,
                                                               this.Enable.Value,
                                                               this.ActionType.Value);
        }
        public override void SetFromCommandForSerialization(JToken cmd)
        {
            // Json.NET builds the object through its public parameterless constructor, so any key
            // absent from the token keeps that constructor's value: uniqueId -1 and 0 for every
            // other field.
            var c = cmd.ToObject<SmartLightActionCommandForSerialization>();
            this.ParameterId = c.uniqueId;
            this.Level.Value = c.level;
            this.Colour.Value = c.tc;
            this.Option.Value = c.option;
            this.Enable.Value = c.enable;
            this.ActionType.Value = c.type;

        }
    }

    public class SmartLightActionCommandForSerialization : CommandForSerialization
    {
        public SmartLightActionCommandForSerialization(int paramId, int level, int tc, int option, int enable, int actionType)
            : base(paramId)
        {
            this.uniqueId = paramId;
            this.level = level;
            this.tc = tc;
            this.option = option;
            this.enable = enable;
            this.type = actionType;
        }

        public SmartLightActionCommandForSerialization() : this(-1, 0, 0, 0, 0, 0)
        {

        }

        public int level { get; set; }
        public int tc { get; set; }
        public int option { get; set; }
        public int enable { get; set; }
        public int type { get; set; }
    }


    public class SmartLightActivityActionCommandDeserializer : IActivityCommandsDeserializer
    {

        /// <summary>
        /// Creates one command per array element and keeps the array order. An empty array gives an
        /// empty list. The List of SmartLightActionCommand is returned as IEnumerable of
        /// OptionCommand through interface covariance.
        /// </summary>
        public IEnumerable<OptionCommand> GetCommands(JArray jCmds)
        {
            var cList = new List<SmartLightActionCommand>();
            foreach (var c in jCmds)
            {
                var tCmd = new SmartLightActionCommand();
                tCmd.SetFromCommandForSerialization(c);

                cList.Add(tCmd);
            }
            return cList;
        }
    }

}
