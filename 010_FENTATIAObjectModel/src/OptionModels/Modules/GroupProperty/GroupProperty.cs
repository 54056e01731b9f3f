using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty
{
    /// <summary>
    /// Option of a module's group (a driver group of a Modbus device): its driver group id, phase,
    /// enable flag and the template mode and index that give the instance its address.
    /// </summary>
    public class GroupProperty : ModuleOptionBase
    {
        /// <summary>
        /// How a templated group is addressed. Each value has the names the tool's generations gave it.
        /// </summary>
        public enum TmpModeEnum
        {
            // No template: the group keeps the device's addresses.
            NoTemplate = 0, Off = NoTemplate,
            // The map is shifted by the driver's template offset times TmpIndex.
            Normal = 1, UseTemplate = Normal, Modbus_simple_offset = Normal, MasterRio = Normal,
            // TmpIndex is the group's own Modbus slave address on the bus.
            AsIs = 2, Modbus_constant = AsIs, SubmasterBus = AsIs,
            // The map is shifted by the template offset over TCP.
            AsIsTcp = 3,
            // TmpIndex is the group's own Modbus slave address over TCP.
            AsIsTcps = 4, Modbus_expanded_offset = AsIsTcps, SubmasterTcp = AsIsTcps,
        }

        public const string AssetGroupId = "GroupId";
        public AssetInt GroupId => GetManagedAsset(AssetGroupId) as AssetInt;

        public const string AssetPhase = "Phase";
        public AssetInt Phase => GetManagedAsset(AssetPhase) as AssetInt;

        public const string AssetEnable = "Enable";
        public AssetBool Enable => GetManagedAsset(AssetEnable) as AssetBool;

        public const string AssetTmpMode = "TmpMode";
        public AssetInt TmpMode => GetManagedAsset(AssetTmpMode) as AssetInt;

        public const string AssetTmpIndex = "TmpIndex";
        public AssetInt TmpIndex => GetManagedAsset(AssetTmpIndex) as AssetInt;

        public const string AssetTmpId = "TmpId";
        public AssetInt TmpId => GetManagedAsset(AssetTmpId) as AssetInt;

        public GroupProperty(int id, int ownerId)
            : base(id, ownerId, "GroupProperty")
        {
            AddManagedAsset(new AssetInt(AssetGroupId, true, false));
            AddManagedAsset(new AssetInt(AssetPhase, true, true));
            AddManagedAsset(new AssetBool(AssetEnable, true, true, false));
            AddManagedAsset(new AssetInt(AssetTmpMode, true, false, 0, 4, (int)TmpModeEnum.NoTemplate));
            AddManagedAsset(new AssetInt(AssetTmpIndex, true, true, 0, 247, 0));
            AddManagedAsset(new AssetInt(AssetTmpId, true, false));
        }
    }
}
