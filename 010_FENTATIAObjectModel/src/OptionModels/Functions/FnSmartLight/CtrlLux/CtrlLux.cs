/*
 * Holds the constant light control settings as ten assets. Each asset is registered through
 * AddTagged together with a short tag string. The getters find an asset by nameof of the property,
 * so the property name, the registration name and the lookup key are always the same string. The
 * percentages, the daylight factor and the timer are bounded by the minimum, maximum and default
 * passed in the constructor.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.CtrlLux;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux
{
    /// <summary>
    /// Constant light control: the top (high threshold) and minimum levels of the master and slave outputs, the daylight factor, the level on sensor failure, the manual mode timer and the calibration table.
    /// </summary>
    public class CtrlLux : SmartLightOptionBase
    {
        /// <summary>
        /// Renaming one of these properties also renames its asset, because both the getter and the
        /// registration use nameof.
        /// </summary>
        public AssetInt Top => GetManagedAsset(nameof(Top)) as AssetInt;
        public AssetInt MasterMin => GetManagedAsset(nameof(MasterMin)) as AssetInt;
        public AssetInt SlaveMin1 => GetManagedAsset(nameof(SlaveMin1)) as AssetInt;
        public AssetInt SlaveMin2 => GetManagedAsset(nameof(SlaveMin2)) as AssetInt;
        public AssetDouble DayLightK => GetManagedAsset(nameof(DayLightK)) as AssetDouble;
        public AssetInt FailState => GetManagedAsset(nameof(FailState)) as AssetInt;
        public AssetInt TimerManual => GetManagedAsset(nameof(TimerManual)) as AssetInt;
        public AssetBool DisableManualWhenOff => GetManagedAsset(nameof(DisableManualWhenOff)) as AssetBool;
        public AssetCalTable TableCal => GetManagedAsset(nameof(TableCal)) as AssetCalTable;
        public AssetSmartLightCmd ActionReturnConstant => GetManagedAsset(nameof(ActionReturnConstant)) as AssetSmartLightCmd;

        public CtrlLux(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Top and the three minimum levels accept 1 to 100 percent, so none of them can be set
            // to 0. Top defaults to 100 and the minimums default to 1.
            AddTagged("t", new AssetInt(nameof(Top), true, true, 1, 100, 100, FormatEnum.NoFormat, "%", Keys.Top));
            AddTagged("m", new AssetInt(nameof(MasterMin), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.MasterMin));
            AddTagged("s1", new AssetInt(nameof(SlaveMin1), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.SlaveMin1));
            AddTagged("s2", new AssetInt(nameof(SlaveMin2), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.SlaveMin2));
            // DayLightK ranges from 0.1 to 1 with a default of 1, and is shown with two decimals.
            AddTagged("k", new AssetDouble(nameof(DayLightK), true, true, 0.1, 1, 1, FormatEnum.Dp2, "", Keys.DayLightK));
            // FailState accepts 0 to 100 percent and defaults to 100.
            AddTagged("fs", new AssetInt(nameof(FailState), true, true, 0, 100, 100, FormatEnum.NoFormat, "%", Keys.FailState));
            // TimerManual accepts 0 to 86399 seconds and defaults to 3600, which is one hour.
            AddTagged("tm", new AssetInt(nameof(TimerManual), true, true, 0, 86399, 3600, FormatEnum.Engineering, "EngTimeSec", Keys.TimerManual));
            AddTagged("dm", new AssetBool(nameof(DisableManualWhenOff), true, true, false, Keys.DisableManualWhenOff));
            // The calibration table and the return-to-constant action use asset types specific to
            // the smart light.
            AddTagged("cal", new AssetCalTable(nameof(TableCal), true, true, Keys.TableCal));
            AddTagged("arc", new AssetSmartLightCmd(nameof(ActionReturnConstant), true, true, Keys.ActionReturnConstant));
        }
    }
}
