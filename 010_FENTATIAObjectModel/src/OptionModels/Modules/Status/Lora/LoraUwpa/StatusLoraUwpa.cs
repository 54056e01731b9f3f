/*
 * Declares fifteen live values for the LoRa node: one string firmware revision and fourteen
 * integers. The constructor registers each with AddLive, and the typed properties find them again
 * by their name constants with 'as' casts that give null on a type mismatch. The name handed to
 * the base constructor is StatusLoraDevice, which differs from the class name.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Lora.LoraUwpa
{
    /// <summary>
    /// Live status of a LoRa node: firmware, signal strength, error counters, join and data times (Unix seconds), flags and steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusLoraUwpa : ModuleStatusBase
    {
        /// <summary>
        /// The constant values are also the asset names, so spellings such as ErrDecription must be
        /// kept exactly as written for lookups by name to match.
        /// </summary>
        public const string AssetFwRev = "FwRev";
        public const string AssetRssi = "Rssi";
        public const string AssetErrDecription = "ErrDecription";
        public const string AssetErrPayload = "ErrPayload";
        public const string AssetErrDataTimeout = "ErrDataTimeout";
        public const string AssetJoinTimeStamp = "JoinTimeStamp";
        public const string AssetDataTimestamp = "DataTimestamp";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";
        public const string AssetP2 = "P2";
        public const string AssetP3 = "P3";
        public const string AssetP4 = "P4";
        public const string AssetP5 = "P5";
        public const string AssetP6 = "P6";

        /// <summary>
        /// Each property calls GetManagedAsset on every read, so nothing is cached here and a
        /// property always reflects the asset now registered under its name.
        /// </summary>
        public AssetString FwRev => GetManagedAsset(AssetFwRev) as AssetString;
        public AssetInt Rssi => GetManagedAsset(AssetRssi) as AssetInt;
        public AssetInt ErrDecription => GetManagedAsset(AssetErrDecription) as AssetInt;
        public AssetInt ErrPayload => GetManagedAsset(AssetErrPayload) as AssetInt;
        public AssetInt ErrDataTimeout => GetManagedAsset(AssetErrDataTimeout) as AssetInt;
        public AssetInt JoinTimeStamp => GetManagedAsset(AssetJoinTimeStamp) as AssetInt;
        public AssetInt DataTimestamp => GetManagedAsset(AssetDataTimestamp) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;
        public AssetInt P2 => GetManagedAsset(AssetP2) as AssetInt;
        public AssetInt P3 => GetManagedAsset(AssetP3) as AssetInt;
        public AssetInt P4 => GetManagedAsset(AssetP4) as AssetInt;
        public AssetInt P5 => GetManagedAsset(AssetP5) as AssetInt;
        public AssetInt P6 => GetManagedAsset(AssetP6) as AssetInt;

        public StatusLoraUwpa(int id, int ownerId) : base(id, ownerId, "StatusLoraDevice")
        {
            // FwRev is the only AssetString and takes just an empty start value and its key, with
            // no bounds or format argument.
            AddLive(new AssetString(AssetFwRev, false, false, "", StatusKeys.FwRev));
            AddLive(new AssetInt(AssetRssi, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Rssi));
            AddLive(new AssetInt(AssetErrDecription, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrDecription));
            AddLive(new AssetInt(AssetErrPayload, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrPayload));
            AddLive(new AssetInt(AssetErrDataTimeout, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrDataTimeout));
            // The two time values take FormatEnum.Epoch, which sets them apart from the other
            // integers, all of which use FormatEnum.None. Their range is still the full int range,
            // so a negative value is not refused.
            AddLive(new AssetInt(AssetJoinTimeStamp, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.Epoch, "", StatusKeys.JoinTimeStamp));
            AddLive(new AssetInt(AssetDataTimestamp, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.Epoch, "", StatusKeys.DataTimestamp));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            // P0 to P6 are seven identical integer slots that differ only by name and key.
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
            AddLive(new AssetInt(AssetP2, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P2));
            AddLive(new AssetInt(AssetP3, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P3));
            AddLive(new AssetInt(AssetP4, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P4));
            AddLive(new AssetInt(AssetP5, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P5));
            AddLive(new AssetInt(AssetP6, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P6));
        }
    }
}
