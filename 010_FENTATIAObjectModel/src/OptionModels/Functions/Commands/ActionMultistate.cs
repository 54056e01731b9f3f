using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload of the output functions: the action code and the state (or value) it sets.
    /// </summary>
    public class ActionMultistate : BaseAction
    {
        public ActionMultistate()
        {
        }

        public ActionMultistate(int action, int value)
        {
            Action = action;
            Value = value;
        }

        [JsonProperty("val")]
        public int Action { get; set; }

        [JsonProperty("arg")]
        public int Value { get; set; }
    }
}
