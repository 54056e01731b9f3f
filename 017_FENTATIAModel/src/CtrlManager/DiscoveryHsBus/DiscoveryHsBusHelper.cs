/*
 * Turns one submaster JSON object from bus discovery into a DataSubmaster and adds it to the
 * controller manager singleton's submaster list.
 */
using NLog;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENTATIA.Model.CtrlManager.DiscoveryHsBus
{
    public static class DiscoveryHsBusHelper
    {
        public static void ManageJObject(JObject obj)
        {
            // Writes the JObject back to text and parses it again; a key missing from the object
            // leaves the matching property at its default.
            var data = JsonConvert.DeserializeObject<DataSubmaster>(obj.ToString());
            CtrlManager.AddToSubmasterList(data);
        }
        static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
    }
}
