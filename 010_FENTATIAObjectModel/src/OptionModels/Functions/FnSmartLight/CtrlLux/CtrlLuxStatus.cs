/*
 * Exposes the live readings of the constant lux control as typed assets. The constructor registers
 * each asset under a short tag and a name, and each property fetches that asset back by the same
 * name. All eight assets pass false for both flags, unlike the set points of
 * SmartLightOutdoorLight, and all start at 0.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.CtrlLux;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux
{
    /// <summary>
    /// Live state of the constant light control: target and estimated lux, levels of the outputs and the running timers.
    /// </summary>
    public class CtrlLuxStatus : SmartLightOptionBase
    {
        /// <summary>
        /// nameof keeps each property and the name given to its asset in the constructor in step.
        /// The as cast yields null when the asset found under that name is not an AssetInt.
        /// </summary>
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt LuxTarget => GetManagedAsset(nameof(LuxTarget)) as AssetInt;
        public AssetInt LuxEstimated => GetManagedAsset(nameof(LuxEstimated)) as AssetInt;
        public AssetInt Level => GetManagedAsset(nameof(Level)) as AssetInt;
        public AssetInt Level1 => GetManagedAsset(nameof(Level1)) as AssetInt;
        public AssetInt Level2 => GetManagedAsset(nameof(Level2)) as AssetInt;
        public AssetInt TimerManualLive => GetManagedAsset(nameof(TimerManualLive)) as AssetInt;
        public AssetInt TimerCalibrationLive => GetManagedAsset(nameof(TimerCalibrationLive)) as AssetInt;

        public CtrlLuxStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            // Both lux values span 0 to 65535, the full unsigned 16-bit range. The three levels
            // below span 0 to 100 and show a percent unit.
            AddTagged("lt", new AssetInt(nameof(LuxTarget), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", Keys.LuxTarget));
            AddTagged("le", new AssetInt(nameof(LuxEstimated), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", Keys.LuxEstimated));
            AddTagged("lc", new AssetInt(nameof(Level), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Level));
            AddTagged("l1", new AssetInt(nameof(Level1), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Level1));
            AddTagged("l2", new AssetInt(nameof(Level2), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Level2));
            // Both timers run from 0 to 86399 seconds, one second short of a day, and are shown
            // through the engineering format with the EngTimeSec unit.
            AddTagged("td", new AssetInt(nameof(TimerManualLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.TimerManualLive));
            AddTagged("tc", new AssetInt(nameof(TimerCalibrationLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.TimerCalibrationLive));
        }
    }
}
