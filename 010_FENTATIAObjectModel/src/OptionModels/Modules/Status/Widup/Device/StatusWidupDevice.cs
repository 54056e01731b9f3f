/*
 * Declares the wireless device's thirteen live values: eleven integers, one string Fw and one
 * double Vbatt. The constructor registers each with AddLive, and the typed properties fetch them
 * again by name constant with 'as' casts that return null on a type mismatch.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Widup.Device
{
    /// <summary>
    /// Live status of a wireless (Widup) device: address, link quality, firmware, battery, last message time (Unix seconds), flags and steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusWidupDevice : ModuleStatusBase
    {
        public const string AssetSin = "Sin";
        public const string AssetSa = "Sa";
        public const string AssetLqi = "Lqi";
        public const string AssetFw = "Fw";
        public const string AssetVbatt = "Vbatt";
        public const string AssetTimeStamp = "TimeStamp";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";
        public const string AssetP2 = "P2";
        public const string AssetP3 = "P3";
        public const string AssetP4 = "P4";
        public const string AssetP5 = "P5";

        /// <summary>
        /// Each property calls GetManagedAsset on every access, so it always reflects the asset now
        /// registered under that name.
        /// </summary>
        public AssetInt Sin => GetManagedAsset(AssetSin) as AssetInt;
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetInt Lqi => GetManagedAsset(AssetLqi) as AssetInt;
        public AssetString Fw => GetManagedAsset(AssetFw) as AssetString;
        public AssetDouble Vbatt => GetManagedAsset(AssetVbatt) as AssetDouble;
        /// <summary>
        /// TimeStamp has the same type, range and start value as the counters; only its name and
        /// key tell it apart in this class.
        /// </summary>
        public AssetInt TimeStamp => GetManagedAsset(AssetTimeStamp) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;
        public AssetInt P2 => GetManagedAsset(AssetP2) as AssetInt;
        public AssetInt P3 => GetManagedAsset(AssetP3) as AssetInt;
        public AssetInt P4 => GetManagedAsset(AssetP4) as AssetInt;
        public AssetInt P5 => GetManagedAsset(AssetP5) as AssetInt;

        public StatusWidupDevice(int id, int ownerId) : base(id, ownerId, "StatusWidupDevice")
        {
            // Sin is registered as an integer, as in StatusSmartDevice, not as the string
            // StatusDali2Gw uses.
            AddLive(new AssetInt(AssetSin, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sin));
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            AddLive(new AssetInt(AssetLqi, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Lqi));
            AddLive(new AssetString(AssetFw, false, false, "", StatusKeys.Fw));
            // Vbatt is the only value here with FormatEnum.Dp2; the double measures in the other
            // status classes use FormatEnum.Dp1.
            AddLive(new AssetDouble(AssetVbatt, false, false, double.MinValue, double.MaxValue, 0, FormatEnum.Dp2, "", StatusKeys.Vbatt));
            AddLive(new AssetInt(AssetTimeStamp, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.TimeStamp));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            // P0 to P5 are six identical integer slots differing only by name and key.
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
            AddLive(new AssetInt(AssetP2, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P2));
            AddLive(new AssetInt(AssetP3, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P3));
            AddLive(new AssetInt(AssetP4, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P4));
            AddLive(new AssetInt(AssetP5, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P5));
        }
    }
}
