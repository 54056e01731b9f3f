/*
 * Builds the option model of a signal from its system name and registers it with an option
 * manager. CreateProperty first asks the manager for an option already stored under a positive id
 * and returns it unchanged. Otherwise it picks an id, lets GetProperty map the system name to a
 * new option of the matching class, adds that option to the manager and hands the manager to the
 * option. An unknown system name ends the call with null and nothing registered.
 */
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
            // Because id is nullable, id > 0 is false when id is null, so null, 0 and negative ids
            // all skip the lookup. The is pattern fails both when nothing is stored and when the
            // stored option is not a SignalOptionBase, and in either case a new option follows.
            if (id > 0 && optionManager.Get(id.Value) is SignalOptionBase stored)
                return stored;

            // For example, id 7 builds the option under 7. With id null, ownerId -3 calls
            // GetNewId(true) and ownerId 4 calls GetNewId(false). The new id is fetched before the
            // name is checked, so GetNewId runs even for an unknown name.
            var prop = GetProperty(sysName, id > 0 ? id.Value : uidHlp.GetNewId(ownerId < 0), ownerId);
            if (prop == null)
                return null;

            // The option is added to the manager first and only then given it as its
            // OptionManager.
            optionManager.Add(prop);
            prop.OptionManager = optionManager;
            return prop;
        }

        private static SignalOptionBase GetProperty(string sysName, int id, int ownerId)
        {
            // Matching is exact and case-sensitive. For the options shown here, each label equals
            // the system name the class's constructor passes to its base, such as GwDali2GearGrp
            // or SGHdimmerInput. NameProperty has no label, so it gives null.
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
                case "StdPush": return new Common.StandardPush(id, ownerId);
                case "StdSwitch": return new Common.StandardSwitch(id, ownerId);
                case "StdSwitchPush": return new Common.StandardSwitchPush(id, ownerId);
                case "StdCounterSwitchPush": return new Common.StandardCounterSwitchPush(id, ownerId);
                case "StdGuideLed": return new Common.StandardGuideLed(id, ownerId);
                case "StdPirAlarm": return new Common.StandardPirAlarm(id, ownerId);
                case "StdPirMovement": return new Common.StandardPirMovement(id, ownerId);
                case "StdPirPresence": return new Common.StandardPirPresence(id, ownerId);
                case "StdRele": return new Common.StandardRele(id, ownerId);
                case "SbbRele": return new Common.StandardSbbRele(id, ownerId);
                case "RangeInput10V": return new Common.RangeInput10V(id, ownerId);
                case "RangeInput20mA": return new Common.RangeInput20mA(id, ownerId);
                case "RangeInputPotentiometer": return new Common.RangeInputPotentiometer(id, ownerId);
                case "RangeInputNiPt": return new Common.RangeInputNiPt(id, ownerId);
                case "RangeOutput10V": return new Common.RangeOutput10V(id, ownerId);
                case "MotorX": return new Motor.MotorX(id, ownerId);
                case "SGHdimmerInput": return new SHG.SHGDimmerInput(id, ownerId);
                case "SGHtemdisInput": return new SHG.SHGTemdisInput(id, ownerId);
                case "TemdisLs2Input": return new TemdisLs2.TemdisLs2Input(id, ownerId);
                default: return null;
            }
        }
    }
}
