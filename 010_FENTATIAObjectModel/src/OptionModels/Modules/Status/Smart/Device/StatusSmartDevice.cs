/*
 * Declares the Smart Dupline device's ten live values: eight integers, one string Fw and one
 * double Vbus. The constructor registers each with AddLive, and each property looks it up again by
 * its name constant with an 'as' cast, which returns null on a type mismatch.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Device
{
    /// <summary>
    /// Live status of a Smart Dupline device: address, link quality, firmware, bus voltage, flags and programming steps.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusSmartDevice : ModuleStatusBase
    {
        public const string AssetSin = "Sin";
        public const string AssetSa = "Sa";
        public const string AssetLqi = "Lqi";
        public const string AssetFw = "Fw";
        public const string AssetVbus = "Vbus";
        public const string AssetFlags = "Flags";
        public const string AssetP0 = "P0";
        public const string AssetP1 = "P1";
        public const string AssetP2 = "P2";
        public const string AssetP3 = "P3";

        /// <summary>
        /// Sin is an AssetInt here, while StatusDali2Gw keeps a value of the same name as an
        /// AssetString, so code reading Sin across module types must check which asset type it
        /// gets.
        /// </summary>
        public AssetInt Sin => GetManagedAsset(AssetSin) as AssetInt;
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetInt Lqi => GetManagedAsset(AssetLqi) as AssetInt;
        public AssetString Fw => GetManagedAsset(AssetFw) as AssetString;
        public AssetDouble Vbus => GetManagedAsset(AssetVbus) as AssetDouble;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt P0 => GetManagedAsset(AssetP0) as AssetInt;
        public AssetInt P1 => GetManagedAsset(AssetP1) as AssetInt;
        public AssetInt P2 => GetManagedAsset(AssetP2) as AssetInt;
        public AssetInt P3 => GetManagedAsset(AssetP3) as AssetInt;

        public StatusSmartDevice(int id, int ownerId) : base(id, ownerId, "StatusSmartDevice")
        {
            // Integers span the full int range, start at 0 and use FormatEnum.None, so nothing is
            // clamped beyond the int type itself.
            AddLive(new AssetInt(AssetSin, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sin));
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            AddLive(new AssetInt(AssetLqi, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Lqi));
            AddLive(new AssetString(AssetFw, false, false, "", StatusKeys.Fw));
            // Vbus is the only double and the only value with FormatEnum.Dp1.
            AddLive(new AssetDouble(AssetVbus, false, false, double.MinValue, double.MaxValue, 0, FormatEnum.Dp1, "", StatusKeys.Vbus));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
            // P0 to P3 are four identical integer slots differing only by name and key.
            AddLive(new AssetInt(AssetP0, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P0));
            AddLive(new AssetInt(AssetP1, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P1));
            AddLive(new AssetInt(AssetP2, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P2));
            AddLive(new AssetInt(AssetP3, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.P3));
        }
    }
}
