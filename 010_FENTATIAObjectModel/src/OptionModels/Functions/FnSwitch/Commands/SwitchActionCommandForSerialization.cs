/*
 * Carries a switch action command in serialized form. The parameter id is stored both through the
 * base constructor and in uniqueId, and the string is written under the key value.
 */
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.Commands
{
    public class SwitchActionCommandForSerialization : CommandForSerialization
    {
        public SwitchActionCommandForSerialization(int paramId, string value) : base(paramId)
        {
            uniqueId = paramId;
            Value = value;
        }
        public SwitchActionCommandForSerialization() : this(-1, "")
        {
        }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
