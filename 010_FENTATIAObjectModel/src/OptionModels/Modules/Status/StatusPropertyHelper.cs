using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status
{
    /// <summary>
    /// Creates the status option of a module and registers it with the option manager.
    /// </summary>
    public static class StatusPropertyHelper
    {
        /// <summary>
        /// With a stored id (above 0) the option registered under it is returned, or a new one made
        /// under that id; without one it takes a new id. A system name with no status model gives null.
        /// </summary>
        public static ModuleOptionBase CreateProperty(string sysName, int? id, int ownerId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (id > 0 && optionManager.Get(id.Value) is ModuleOptionBase stored)
                return stored;

            var prop = GetProperty(sysName, id > 0 ? id.Value : uidHlp.GetNewId(ownerId < 0), ownerId);
            if (prop != null)
                optionManager.Add(prop);
            return prop;
        }

        private static ModuleStatusBase GetProperty(string sysName, int id, int ownerId)
        {
            switch (sysName)
            {
                case "StatusSmartDevice": return new Smart.Device.StatusSmartDevice(id, ownerId);
                case "StatusSmartSubmaster": return new Smart.Submaster.StatusSmartSubmaster(id, ownerId);
                case "StatusWidupDevice": return new Widup.Device.StatusWidupDevice(id, ownerId);
                case "StatusWidupSubmaster": return new Widup.Submaster.StatusWidupSubmaster(id, ownerId);
                case "StatusDctDevice": return new Dct.Device.StatusDctDevice(id, ownerId);
                case "StatusDctBus": return new Dct.Bus.StatusDctBus(id, ownerId);
                case "StatusLoraDevice": return new Lora.LoraUwpa.StatusLoraUwpa(id, ownerId);
                case "StatusLoraSubmaster": return new Lora.LoraUwpm.StatusLoraUwpm(id, ownerId);
                case "StatusDali2Gw": return new Dali2.Gw.StatusDali2Gw(id, ownerId);
                case "StatusDali2Gear": return new Dali2.Gear.StatusDali2Gear(id, ownerId);
                case "StatusDali2Device": return new Dali2.Device.StatusDali2Device(id, ownerId);
                default: return null;
            }
        }
    }
}
