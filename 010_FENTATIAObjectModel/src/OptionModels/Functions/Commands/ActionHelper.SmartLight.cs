using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    public static partial class ActionHelper
    {
        /// <summary>
        /// The smart light command: read from the Json text when one is given, else the given
        /// command when it is a smart light one, else a new empty command.
        /// </summary>
        public static BaseAction GetActionSmartLight(BaseAction act, string str = null)
        {
            if (!string.IsNullOrEmpty(str))
                return JsonConvert.DeserializeObject<ActionSmartLight>(str) ?? new ActionSmartLight();
            return act as ActionSmartLight ?? new ActionSmartLight();
        }
    }
}
