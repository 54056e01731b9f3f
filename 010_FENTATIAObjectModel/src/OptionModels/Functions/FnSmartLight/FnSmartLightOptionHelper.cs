using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Helpers of the smart light options.
    /// </summary>
    public static class FnSmartLightOptionHelper
    {
        /// <summary>
        /// Json of a smart light action in the form of a smart light action command (level, tc,
        /// option, enable, type). A live action runs at once and belongs to no stored parameter, so
        /// it leaves out the parameter id.
        /// </summary>
        public static string GetAsSerializedObject(SmartLightActionData data, bool isForLiveData = false)
        {
            var cmd = new SmartLightActionCommandForSerialization(-1, data.Level, data.Colour, (int)data.Option,
                (int)data.Enable, (int)data.ActionType);

            if (!isForLiveData)
                return JsonConvert.SerializeObject(cmd);

            var jo = Newtonsoft.Json.Linq.JObject.FromObject(cmd);
            jo.Remove("uniqueId");
            return jo.ToString(Formatting.None);
        }
    }
}
