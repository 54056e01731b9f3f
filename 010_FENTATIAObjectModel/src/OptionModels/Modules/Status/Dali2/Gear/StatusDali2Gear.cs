using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Gear
{
    /// <summary>
    /// Live status of a DALI-2 control gear: flags, level and colour temperature.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusDali2Gear : ModuleStatusBase
    {
        public const string AssetFlags = "Flags";
        public const string AssetLevel = "Level";
        public const string AssetTc = "Tc";

        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt Tc => GetManagedAsset(AssetTc) as AssetInt;

        public StatusDali2Gear(int id, int ownerId) : base(id, ownerId, "StatusDali2Gear")
        {
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            AddLive(new AssetInt(AssetLevel, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Level));
            AddLive(new AssetInt(AssetTc, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Tc));
        }
    }
}
