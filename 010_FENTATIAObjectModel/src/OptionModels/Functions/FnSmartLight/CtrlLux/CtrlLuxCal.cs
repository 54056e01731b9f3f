/*
 * Holds the calibration command of the constant light control as eight tagged assets, found by
 * nameof in the same way as in CtrlLux. On, Index, Level and Reference describe the calibration
 * point. Top and the three minimums use the same tags, ranges and defaults as CtrlLux.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.CtrlLux;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux
{
    /// <summary>
    /// Calibration command of the constant light control: sets point Index of the table (reference and output level) with the levels in use, On while the calibration runs.
    /// </summary>
    public class CtrlLuxCal : SmartLightOptionBase
    {
        public AssetBool On => GetManagedAsset(nameof(On)) as AssetBool;
        public AssetInt Index => GetManagedAsset(nameof(Index)) as AssetInt;
        public AssetInt Level => GetManagedAsset(nameof(Level)) as AssetInt;
        public AssetInt Reference => GetManagedAsset(nameof(Reference)) as AssetInt;
        public AssetInt Top => GetManagedAsset(nameof(Top)) as AssetInt;
        public AssetInt MasterMin => GetManagedAsset(nameof(MasterMin)) as AssetInt;
        public AssetInt SlaveMin1 => GetManagedAsset(nameof(SlaveMin1)) as AssetInt;
        public AssetInt SlaveMin2 => GetManagedAsset(nameof(SlaveMin2)) as AssetInt;

        public CtrlLuxCal(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("on", new AssetBool(nameof(On), true, true, false, Keys.On));
            // Index runs from 0 to 15, which addresses sixteen table points.
            AddTagged("i", new AssetInt(nameof(Index), true, true, 0, 15, 0, FormatEnum.NoFormat, "", Keys.Index));
            // Level and Reference accept 0 to 100 percent and both default to 0.
            AddTagged("l", new AssetInt(nameof(Level), true, true, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Level));
            AddTagged("r", new AssetInt(nameof(Reference), true, true, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Reference));
            // These four use the same tag strings as the matching CtrlLux assets, "t", "m", "s1"
            // and "s2", each with a range of 1 to 100.
            AddTagged("t", new AssetInt(nameof(Top), true, true, 1, 100, 100, FormatEnum.NoFormat, "%", Keys.Top));
            AddTagged("m", new AssetInt(nameof(MasterMin), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.MasterMin));
            AddTagged("s1", new AssetInt(nameof(SlaveMin1), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.SlaveMin1));
            AddTagged("s2", new AssetInt(nameof(SlaveMin2), true, true, 1, 100, 1, FormatEnum.NoFormat, "%", Keys.SlaveMin2));
        }
    }
}
