using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dimmer;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Lora;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global
{
    /// <summary>
    /// Creates the advanced option of a module's signal and registers it with the option manager.
    /// </summary>
    public static class GlobalSignalPropertyHelper
    {
        /// <summary>
        /// With a stored id (above 0) the option registered under it is returned, or a new one made under
        /// that id; without one it takes a new id. A system name with no option model gives null.
        /// </summary>
        public static SignalOptionBase CreateProperty(string sysName, int? id, int ownerId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (id > 0 && optionManager.Get(id.Value) is SignalOptionBase stored)
                return stored;

            var prop = GetProperty(sysName, id > 0 ? id.Value : uidHlp.GetNewId(ownerId < 0), ownerId);
            if (prop == null)
                return null;

            optionManager.Add(prop);
            prop.OptionManager = optionManager;
            return prop;
        }

        private static SignalOptionBase GetProperty(string sysName, int id, int ownerId)
        {
            switch (sysName)
            {
                case "DaliT8Signal": return new DaliT8Signal(id, ownerId);
                case "DaliT8Group": return new DaliT8Group(id, ownerId);
                case "DimmerSmart": return new DimmerSmart(id, ownerId);
                case "Dimmer10V": return new DimmerSmart10V(id, ownerId);
                case "LoraSignal": return new LoraSignal(id, ownerId);
                case "GwDali2Instance": return new Dali2Instance(id, ownerId);
                case "GwDali2GearSig": return new Dali2GearSig(id, ownerId);
                case "GwDali2GearGrp": return new Dali2GearGrp(id, ownerId);
                default: return null;
            }
        }
    }
}
