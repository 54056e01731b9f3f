/*
 * Carries a command as an action value with one argument stored as text under the JSON keys "val"
 * and "arg".
 */
using System.Globalization;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    public class ActionWithArgument : BaseAction
    {
        public ActionWithArgument()
        {
            Action = 0;
            Value = "0";
        }

        public ActionWithArgument(int action, double value)
        {
            Action = action;
            // Invariant formatting keeps a dot as decimal separator in any culture, e.g. 21.5 is
            // stored as "21.5", never "21,5".
            Value = value.ToString(CultureInfo.InvariantCulture);
        }

        [JsonProperty("val")]
        public int Action { get; set; }

        [JsonProperty("arg")]
        public string Value { get; set; }
    }
}
