/*
 * Holds the live status of a Widup submaster as fifteen read-only assets: fourteen integers and
 * one text value, Fw. The constructor registers each asset through AddLive, which maps its name to
 * a lower-case Json key. ModuleStatusBase.UpdateFromSerializedObject then fills only the assets
 * whose keys the controller's Json contains. StatusPropertyHelper creates this class for the
 * system name "StatusWidupSubmaster".
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Submaster
{
    /// <summary>
    /// Live status of a wireless (Widup) submaster: radio bus counters, flags and steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusWidupSubmaster : ModuleStatusBase
    {
        /// <summary>
        /// Each constant is both the asset's name and, in lower case, its Json key. For example,
        /// AssetMaxTreplay is read from "maxtreplay", so renaming a constant changes the key the
        /// value is read under.
        /// </summary>
        public const string AssetSa = "Sa";
        public const string AssetFw = "Fw";
        public const string AssetErrAdd = "ErrAdd";
        public const string AssetErrCrc = "ErrCrc";
        public const string AssetByteErr = "ByteErr";
        public const string AssetTimeoutErr = "TimeoutErr";
        public const string AssetMaxTreplay = "MaxTreplay";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";
        public const string AssetP2 = "P2";
        public const string AssetP3 = "P3";
        public const string AssetP4 = "P4";
        public const string AssetP5 = "P5";
        public const string AssetP6 = "P6";

        /// <summary>
        /// Each accessor looks the asset up by name on every call and casts it with as. A type that
        /// differs from the one registered in the constructor gives null.
        /// </summary>
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetString Fw => GetManagedAsset(AssetFw) as AssetString;
        public AssetInt ErrAdd => GetManagedAsset(AssetErrAdd) as AssetInt;
        public AssetInt ErrCrc => GetManagedAsset(AssetErrCrc) as AssetInt;
        public AssetInt ByteErr => GetManagedAsset(AssetByteErr) as AssetInt;
        public AssetInt TimeoutErr => GetManagedAsset(AssetTimeoutErr) as AssetInt;
        public AssetInt MaxTreplay => GetManagedAsset(AssetMaxTreplay) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;
        public AssetInt P2 => GetManagedAsset(AssetP2) as AssetInt;
        public AssetInt P3 => GetManagedAsset(AssetP3) as AssetInt;
        public AssetInt P4 => GetManagedAsset(AssetP4) as AssetInt;
        public AssetInt P5 => GetManagedAsset(AssetP5) as AssetInt;
        public AssetInt P6 => GetManagedAsset(AssetP6) as AssetInt;

        /// <summary>
        /// This system name matches the factory case in StatusPropertyHelper and is also the name
        /// OnGetSerializedParameter sends to the controller.
        /// </summary>
        public StatusWidupSubmaster(int id, int ownerId) : base(id, ownerId, "StatusWidupSubmaster")
        {
            // Registration order does not affect reading, because the update loop finds each asset
            // by its own key.
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            // Fw is the only text asset, and the base update stores the token's ToString for it. A
            // numeric firmware value in the Json is therefore kept as its text.
            AddLive(new AssetString(AssetFw, false, false, "", StatusKeys.Fw));
            AddLive(new AssetInt(AssetErrAdd, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrAdd));
            AddLive(new AssetInt(AssetErrCrc, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrCrc));
            AddLive(new AssetInt(AssetByteErr, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ByteErr));
            AddLive(new AssetInt(AssetTimeoutErr, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.TimeoutErr));
            AddLive(new AssetInt(AssetMaxTreplay, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.MaxTreplay));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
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
