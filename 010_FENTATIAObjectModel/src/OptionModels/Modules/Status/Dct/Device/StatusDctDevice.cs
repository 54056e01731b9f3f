/*
 * Declares the DCT device's eight live integer values. The constructor registers each with
 * AddLive, and each property finds its asset again by the same name constant. It shares names such
 * as Sa, ErrTot, Flags, P0 and P1 with StatusDctBus, but every instance creates its own assets in
 * its constructor.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Dct.Device
{
    /// <summary>
    /// Live status of a Modbus (DCT) device: address, error counters, flags and steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusDctDevice : ModuleStatusBase
    {
        public const string AssetSa = "Sa";
        public const string AssetErrTot = "ErrTot";
        public const string AssetErrCrc = "ErrCrc";
        public const string AssetErrExc = "ErrExc";
        public const string AssetErrTimeout = "ErrTimeout";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";

        /// <summary>
        /// The 'as' casts return null, not an exception, when an asset is missing or registered
        /// with another type.
        /// </summary>
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetInt ErrTot => GetManagedAsset(AssetErrTot) as AssetInt;
        public AssetInt ErrCrc => GetManagedAsset(AssetErrCrc) as AssetInt;
        public AssetInt ErrExc => GetManagedAsset(AssetErrExc) as AssetInt;
        public AssetInt ErrTimeout => GetManagedAsset(AssetErrTimeout) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;

        public StatusDctDevice(int id, int ownerId) : base(id, ownerId, "StatusDctDevice")
        {
            // Every value spans the whole int range, starts at 0 and uses FormatEnum.None. ErrCrc,
            // ErrExc and ErrTimeout sit beside ErrTot with no code here linking them, so no total
            // is computed in this class.
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            AddLive(new AssetInt(AssetErrTot, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrTot));
            AddLive(new AssetInt(AssetErrCrc, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrCrc));
            AddLive(new AssetInt(AssetErrExc, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrExc));
            AddLive(new AssetInt(AssetErrTimeout, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrTimeout));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
        }
    }
}
