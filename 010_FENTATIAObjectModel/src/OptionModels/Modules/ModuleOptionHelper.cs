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
                case "SinSimple": return new BaseSin.BaseSin(id, ownerId, sysName);
                case "GwDali2Dev": return new Dali2.Dali2Device(id, ownerId);
                case "GwDali2Gear": return new Dali2.Dali2Gear(id, ownerId);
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
