/*
 * Declares the DALI-2 gateway's eight live values: two strings, three doubles and three integers.
 * The constructor registers each one once through AddLive, and each typed property looks it up
 * again by the same name constant. No method here changes an asset after the constructor.
 */
using FENTATIA.Assets;
using StatusKeys = FENTATIA.Localization.Keys.Module.Status.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Gw
{
    /// <summary>
    /// Live status of a DALI-2 gateway: SIN, address, firmware, communication errors, supply and bus measures, flags.
    /// Read-only; the controller's live Json carries each value under its asset name in lower case.
    /// </summary>
    public class StatusDali2Gw : ModuleStatusBase
    {
        public const string AssetSin = "Sin";
        public const string AssetSa = "Sa";
        public const string AssetFw = "Fw";
        public const string AssetErrComm = "ErrComm";
        public const string AssetVint = "Vint";
        public const string AssetVbus = "Vbus";
        public const string AssetAbus = "Abus";
        public const string AssetFlags = "Flags";

        /// <summary>
        /// Lookups use 'as', so a property yields null when the asset registered under that name is
        /// of another type, for example if Sa were registered as an AssetString.
        /// </summary>
        public AssetString Sin => GetManagedAsset(AssetSin) as AssetString;
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;
        public AssetString Fw => GetManagedAsset(AssetFw) as AssetString;
        public AssetInt ErrComm => GetManagedAsset(AssetErrComm) as AssetInt;
        public AssetDouble Vint => GetManagedAsset(AssetVint) as AssetDouble;
        public AssetDouble Vbus => GetManagedAsset(AssetVbus) as AssetDouble;
        public AssetDouble Abus => GetManagedAsset(AssetAbus) as AssetDouble;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;

        public StatusDali2Gw(int id, int ownerId) : base(id, ownerId, "StatusDali2Gw")
        {
            // Bounds are the full int and double ranges, so no value is refused for size. Each
            // start value is 0 or an empty string. Vint, Vbus and Abus use FormatEnum.Dp1, while
            // Sa, ErrComm and Flags use FormatEnum.None.
            AddLive(new AssetString(AssetSin, false, false, "", StatusKeys.Sin));
            AddLive(new AssetInt(AssetSa, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Sa));
            AddLive(new AssetString(AssetFw, false, false, "", StatusKeys.Fw));
            AddLive(new AssetInt(AssetErrComm, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.ErrComm));
            AddLive(new AssetDouble(AssetVint, false, false, double.MinValue, double.MaxValue, 0, FormatEnum.Dp1, "", StatusKeys.Vint));
            AddLive(new AssetDouble(AssetVbus, false, false, double.MinValue, double.MaxValue, 0, FormatEnum.Dp1, "", StatusKeys.Vbus));
            AddLive(new AssetDouble(AssetAbus, false, false, double.MinValue, double.MaxValue, 0, FormatEnum.Dp1, "", StatusKeys.Abus));
            AddLive(new AssetInt(AssetFlags, false, false, int.MinValue, int.MaxValue, 0, FormatEnum.None, "", StatusKeys.Flags));
        }
    }
}
