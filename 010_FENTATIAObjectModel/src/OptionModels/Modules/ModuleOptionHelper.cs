using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.OptionModels.Modules.Motor;

namespace FENTATIA.ObjectModel.OptionModels.Modules
{
    /// <summary>
    /// Creates the options of modules and of their groups and registers them with the option manager.
    /// </summary>
    public static class ModuleOptionHelper
    {
        /// <summary>
        /// The module's global option of the given system name. With a stored id (above 0) the option
        /// registered under it is returned, or a new one made under that id; without one it takes a
        /// new id. A system name with no option model gives null.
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

        private static ModuleOptionBase GetProperty(string sysName, int id, int ownerId)
        {
            switch (sysName)
            {
                case "ModbusComSettings": return new ModbusComSettings(id, ownerId);
                case "MotorShx": return new MotorShx(id, ownerId);
                // Modules whose option holds their SIN and short address alone.
                case "SinSimple":
                case "DctBus":
                case "DaliT8":
                case "SH8158SignalNumber":
                    return new BaseSin.BaseSin(id, ownerId, sysName);
                case "GwDali2": return new Dali2.Dali2Gateway(id, ownerId);
                case "GwDali2Dev": return new Dali2.Dali2Device(id, ownerId);
                case "GwDali2Gear": return new Dali2.Dali2Gear(id, ownerId);
                case "LS4PushButton": return new Common.Ls4PushButton(id, ownerId);
                case "PirBlue": return new Common.PirBlue(id, ownerId);
                case "PirRed": return new Common.PirRed(id, ownerId);
                case "PirWhiteBlue": return new Common.PirWhiteBlue(id, ownerId);
                case "PirSBQP360L7Mod": return new SBQP360L7.PirSbqp360L7(id, ownerId);
                case "PirSBQP360L24Mod": return new SBQP360L24.PirSbqp360L24(id, ownerId);
                case "SB2DI48524": return new SB2DI48524.DispSb2Di48524(id, ownerId);
                case "ReleSafeMode": return new ReleSafe.ReleSafe(id, ownerId);
                case "ReleSafeTimeout": return new ReleSafeTimeout.ReleSafeTimeout(id, ownerId);
                case "ReleTimeout": return new ReleTimeout.ReleTimeout(id, ownerId);
                case "PeopleCounter": return new PeopleCounter.PeopleCounter(id, ownerId);
                case "SHSUdisp": return new SHSU.ShsuDisp(id, ownerId);
                case "SHSUled": return new SHSU.ShsuLed(id, ownerId);
                case "SmartMcg": return new SmartMcg.SmartMcg(id, ownerId);
                case "TemdisX": return new Temdis.TemdisX(id, ownerId);
                case "TemdisK": return new Temdis.TemdisK(id, ownerId);
                case "TemdisLs2": return new Temdis.TemdisLs2(id, ownerId);
                case "SHGpush": return new SHG.ShgPush(id, ownerId);
                case "SHGtemdis": return new SHG.ShgTemdis(id, ownerId);
                case "SHGdimmer": return new SHG.ShgDimmer(id, ownerId);
                case "WidupDimmer": return new Widup.WidupDimmer(id, ownerId);
                case "WidupRelay": return new Widup.WidupRelay(id, ownerId);
                case "WidupInput": return new Widup.WidupInput(id, ownerId);
                case "WidupRepeater": return new Widup.WidupRepeater(id, ownerId);
                case "WidupPushButton": return new Widup.WidupPushButton(id, ownerId);
                case "WidupTemperaturePushButton": return new Widup.WidupTemperaturePushButton(id, ownerId);
                case "WidupWindowSensor": return new Widup.WidupWindowSensor(id, ownerId);
                case "WidupSubmaster": return new Widup.WidupSubmaster(id, ownerId);
                case "UwpA": return new Lora.UwpA.UwpA(id, ownerId);
                case "UwpM": return new Lora.UwpM.UwpM(id, ownerId);
                default: return null;
            }
        }

        /// <summary>
        /// The option of a restored group: the one registered under its id, or a new one under that id.
        /// </summary>
        public static GroupProperty.GroupProperty CreateGroupProperty(int id, int ownerId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            if (id > 0 && optionManager.Get(id) is GroupProperty.GroupProperty stored)
                return stored;

            var prop = new GroupProperty.GroupProperty(id > 0 ? id : uidHlp.GetNewId(ownerId < 0), ownerId);
            optionManager.Add(prop);
            return prop;
        }

        /// <summary>
        /// The option of a new group: its driver group id, phase and enable flag. The name and the kind
        /// of the group are the element's own (name option, object type); the option does not keep them.
        /// </summary>
        public static GroupProperty.GroupProperty SetupGroupOptions(int ownerId, string groupName, int groupId, int phaseId,
            ModbusDriverEditor.Common.GroupType groupType, IIdHelper uidHlp, IOptionManager optionManager, bool enable)
        {
            var prop = new GroupProperty.GroupProperty(uidHlp.GetNewId(ownerId < 0), ownerId);
            prop.GroupId.Value = groupId;
            prop.Phase.Value = phaseId;
            prop.Enable.Value = enable;
            optionManager.Add(prop);
            return prop;
        }
    }
}
