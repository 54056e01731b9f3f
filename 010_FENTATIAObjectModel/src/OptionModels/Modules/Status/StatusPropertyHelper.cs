using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status
{
    /// <summary>
    /// Creates the status option of a module and registers it with the option manager.
    /// </summary>
    public static class StatusPropertyHelper
    {
        /// <summary>
        /// With a stored id (above 0) the option registered under it is returned. The status models
        /// (StatusSmartDevice, StatusWidupDevice, StatusDctDevice, StatusDctBus, ...) are not in this
        /// part yet: any other system name gives null, and the module has no status option.
        /// </summary>
        public static ModuleOptionBase CreateProperty(string sysName, int? id, int ownerId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (id > 0 && optionManager.Get(id.Value) is ModuleOptionBase stored)
                return stored;

            return null;
        }
    }
}
