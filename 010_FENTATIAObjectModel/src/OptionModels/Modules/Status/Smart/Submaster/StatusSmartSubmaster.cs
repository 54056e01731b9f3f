/*
 * Declares eighteen live values for the Smart Dupline submaster: twelve integers and six strings.
 * The constructor registers each with AddLive under its name constant, and each property finds it
 * again by that constant with an 'as' cast. The cast type must match the type created in the
 * constructor, or the property returns null. No double asset is used here, and every integer uses
 * FormatEnum.None.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Submaster
{
    /// <summary>
    /// Live status of a Smart Dupline submaster: bus counters, bus measures, flags and programming steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusSmartSubmaster : ModuleStatusBase
    {
        public const string AssetSa = "Sa";
        public const string AssetFw = "Fw";
        public const string AssetLqi = "Lqi";
        public const string AssetSyncChannel = "SyncChannel";
        public const string AssetErrAdd = "ErrAdd";
        public const string AssetErrCrc = "ErrCrc";
        public const string AssetByteErr = "ByteErr";
        public const string AssetTimeoutErr = "TimeoutErr";
        public const string AssetMaxTreplay = "MaxTreplay";
        public const string AssetBusTimeoutProtection = "BusTimeoutProtection";
        public const string AssetVint = "Vint";
        public const string AssetBusA = "BusA";
        public const string AssetBusV = "BusV";
        public const string AssetBusVh = "BusVh";
        public const string AssetBusVlow = "BusVlow";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";

        /// <summary>
        /// Each property calls GetManagedAsset on every read, so nothing is cached in this class.
        /// </summary>
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetString Fw => GetManagedAsset(AssetFw) as AssetString;
        public AssetInt Lqi => GetManagedAsset(AssetLqi) as AssetInt;
        public AssetInt SyncChannel => GetManagedAsset(AssetSyncChannel) as AssetInt;
        public AssetInt ErrAdd => GetManagedAsset(AssetErrAdd) as AssetInt;
        public AssetInt ErrCrc => GetManagedAsset(AssetErrCrc) as AssetInt;
        public AssetInt ByteErr => GetManagedAsset(AssetByteErr) as AssetInt;
        public AssetInt TimeoutErr => GetManagedAsset(AssetTimeoutErr) as AssetInt;
        public AssetInt MaxTreplay => GetManagedAsset(AssetMaxTreplay) as AssetInt;
        public AssetInt BusTimeoutProtection => GetManagedAsset(AssetBusTimeoutProtection) as AssetInt;
        /// <summary>
        /// Vint and the four Bus values are AssetString here, while StatusLoraUwpm and
        /// StatusDali2Gw keep Vint as AssetDouble, so the same asset name carries text in this
        /// class and a number in those.
        /// </summary>
        public AssetString Vint => GetManagedAsset(AssetVint) as AssetString;
        public AssetString BusA => GetManagedAsset(AssetBusA) as AssetString;
        public AssetString BusV => GetManagedAsset(AssetBusV) as AssetString;
        public AssetString BusVh => GetManagedAsset(AssetBusVh) as AssetString;
        public AssetString BusVlow => GetManagedAsset(AssetBusVlow) as AssetString;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;

        public StatusSmartSubmaster(int id, int ownerId) : base(id, ownerId, "StatusSmartSubmaster")
        {
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            AddLive(new AssetString(AssetFw, false, false, "", StatusKeys.Fw));
            AddLive(new AssetInt(AssetLqi, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Lqi));
            AddLive(new AssetInt(AssetSyncChannel, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.SyncChannel));
            AddLive(new AssetInt(AssetErrAdd, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrAdd));
            AddLive(new AssetInt(AssetErrCrc, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrCrc));
            AddLive(new AssetInt(AssetByteErr, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ByteErr));
            AddLive(new AssetInt(AssetTimeoutErr, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.TimeoutErr));
            AddLive(new AssetInt(AssetMaxTreplay, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.MaxTreplay));
            // BusTimeoutProtection is registered like the counters, as a full-range integer
            // starting at 0.
            AddLive(new AssetInt(AssetBusTimeoutProtection, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.BusTimeoutProtection));
            // The five measure strings take only an empty start value and their key, so no bounds
            // or format argument applies to them.
            AddLive(new AssetString(AssetVint, false, false, "", StatusKeys.Vint));
            AddLive(new AssetString(AssetBusA, false, false, "", StatusKeys.BusA));
            AddLive(new AssetString(AssetBusV, false, false, "", StatusKeys.BusV));
            AddLive(new AssetString(AssetBusVh, false, false, "", StatusKeys.BusVh));
            AddLive(new AssetString(AssetBusVlow, false, false, "", StatusKeys.BusVlow));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            // P0 and P1 are the only step slots here, two fewer than StatusSmartDevice has.
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
        }
    }
}
