/*
 * Holds the outdoor light settings as assets registered under short tags and fetched back by name.
 * They are two lux thresholds, two delays and an action for each edge. Unlike the status classes,
 * every asset here passes true for both flags.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.OutdoorLight;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight
{
    /// <summary>
    /// Outdoor light of the smart light: below SpOn lux for DelayOn it is night, above SpOff lux for DelayOff it is day.
    /// </summary>
    public class SmartLightOutdoorLight : SmartLightOptionBase
    {
        /// <summary>
        /// nameof keeps each property and its asset's name in step. The as cast gives null if the
        /// asset under that name has another type.
        /// </summary>
        public AssetInt SpOn => GetManagedAsset(nameof(SpOn)) as AssetInt;
        public AssetInt SpOff => GetManagedAsset(nameof(SpOff)) as AssetInt;
        public AssetInt DelayOn => GetManagedAsset(nameof(DelayOn)) as AssetInt;
        public AssetInt DelayOff => GetManagedAsset(nameof(DelayOff)) as AssetInt;
        public AssetSmartLightCmd ActionOn => GetManagedAsset(nameof(ActionOn)) as AssetSmartLightCmd;
        public AssetSmartLightCmd ActionOff => GetManagedAsset(nameof(ActionOff)) as AssetSmartLightCmd;

        public SmartLightOutdoorLight(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // SpOn starts at 50 lux and SpOff at 100, both within 0 to 65535. This is the same
            // starting pair GetOptions in FnSmartLightOptionHelper gives the first-generation day
            // and night thresholds.
            AddTagged("son", new AssetInt(nameof(SpOn), true, true, 0, 65535, 50, FormatEnum.NoFormat, "lx", Keys.SpOn));
            AddTagged("soff", new AssetInt(nameof(SpOff), true, true, 0, 65535, 100, FormatEnum.NoFormat, "lx", Keys.SpOff));
            // Both delays span 0 to 86399 seconds and start at 60.
            AddTagged("don", new AssetInt(nameof(DelayOn), true, true, 0, 86399, 60, FormatEnum.Engineering, "EngTimeSec", Keys.DelayOn));
            AddTagged("doff", new AssetInt(nameof(DelayOff), true, true, 0, 86399, 60, FormatEnum.Engineering, "EngTimeSec", Keys.DelayOff));
            // The two actions use AssetSmartLightCmd, not AssetInt, so their properties cast to
            // that type.
            AddTagged("aon", new AssetSmartLightCmd(nameof(ActionOn), true, true, Keys.ActionOn));
            AddTagged("aoff", new AssetSmartLightCmd(nameof(ActionOff), true, true, Keys.ActionOff));
        }
    }
}
