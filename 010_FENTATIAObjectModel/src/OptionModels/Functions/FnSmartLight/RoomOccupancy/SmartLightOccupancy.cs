/*
 * Registers the room occupancy settings: a delay, an energy-save reload switch and the two
 * commands, each under a short tag and each read back by name. Unlike the live status classes,
 * which pass false, false, every asset here is built with true, true in the two places after its
 * name.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Occupancy;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy
{
    /// <summary>
    /// Room occupancy of the smart light: the room counts as free once no presence is seen for Delay; ActionOn and ActionOff run on the changes.
    /// </summary>
    public class SmartLightOccupancy : SmartLightOptionBase
    {
        public AssetInt Delay => GetManagedAsset(nameof(Delay)) as AssetInt;
        public AssetBool ReloadEs => GetManagedAsset(nameof(ReloadEs)) as AssetBool;
        public AssetSmartLightCmd ActionOn => GetManagedAsset(nameof(ActionOn)) as AssetSmartLightCmd;
        public AssetSmartLightCmd ActionOff => GetManagedAsset(nameof(ActionOff)) as AssetSmartLightCmd;

        public SmartLightOccupancy(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // 600 seconds is ten minutes, and 86399 is one second short of a day.
            AddTagged("d", new AssetInt(nameof(Delay), true, true, 0, 86399, 600, FormatEnum.Engineering, "EngTimeSec", Keys.Delay));
            AddTagged("res", new AssetBool(nameof(ReloadEs), true, true, false, Keys.ReloadEs));
            AddTagged("aon", new AssetSmartLightCmd(nameof(ActionOn), true, true, Keys.ActionOn));
            AddTagged("aoff", new AssetSmartLightCmd(nameof(ActionOff), true, true, Keys.ActionOff));
        }
    }
}
