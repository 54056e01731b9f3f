using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Scene;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// A scene (preset) of the smart light: level, lux of the constant light and colour
    /// temperature (0 to 100 % of the module's range; 0 keeps the automatic colour); a custom scene also has a name and may be
    /// reached from the bus only.
    /// </summary>
    public class SmartLightScene : SmartLightOptionBase
    {
        public const string AssetLevel = "Level";
        public const string AssetLux = "Lux";
        public const string AssetTc = "Tc";
        public const string AssetBusOnly = "BusOnly";
        public const string AssetName = "Name";

        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt Lux => GetManagedAsset(AssetLux) as AssetInt;
        public AssetInt Tc => GetManagedAsset(AssetTc) as AssetInt;
        public AssetBool BusOnly => GetManagedAsset(AssetBusOnly) as AssetBool;
        public AssetString Name => GetManagedAsset(AssetName) as AssetString;

        public SmartLightScene(int id, int ownerId, string systemName, ILocalizationKey locKey, int level = 100, int lux = 500)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("le", new AssetInt(AssetLevel, true, true, 0, 100, level, FormatEnum.NoFormat, "%", Keys.Level));
            AddTagged("lu", new AssetInt(AssetLux, true, true, 0, 65535, lux, FormatEnum.NoFormat, "lx", Keys.Lux));
            AddTagged("tc", new AssetInt(AssetTc, true, true, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Tc));
            AddTagged("bo", new AssetBool(AssetBusOnly, true, true, false, Keys.BusOnly));
            AddTagged("na", new AssetString(AssetName, true, true, string.Empty, Keys.Name));
        }
    }
}
