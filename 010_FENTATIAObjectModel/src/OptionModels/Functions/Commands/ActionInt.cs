using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload made of the action code alone.
    /// </summary>
    public class ActionInt : BaseAction
    {
        public ActionInt()
        {
            Action = 0;
        }

        public ActionInt(int action)
        {
            Action = action;
        }

        [JsonProperty("val")]
        public int Action { get; set; }
    }
}
