using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Device
{
    /// <summary>
    /// Live status of a DALI-2 control device: flags.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusDali2Device : ModuleStatusBase
    {
        public const string AssetFlags = "Flags";

        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;

        public StatusDali2Device(int id, int ownerId) : base(id, ownerId, "StatusDali2Device")
        {
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
        }
    }
}
