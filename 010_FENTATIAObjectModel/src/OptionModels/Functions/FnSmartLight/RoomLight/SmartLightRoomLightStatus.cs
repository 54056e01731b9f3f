/*
 * Registers five live values of the room light automation on a SmartLightOptionBase, each under a
 * short tag, and reads each back through a property that looks its asset up by name.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.RoomLight;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight
{
    /// <summary>
    /// Live state of the room light automation: delays running and the lux read (LuxInv when the reading is not valid).
    /// </summary>
    public class SmartLightRoomLightStatus : SmartLightOptionBase
    {
        /// <summary>
        /// Each getter looks the asset up on every call and casts with as, so an asset of another
        /// type under this name reads as null rather than throwing.
        /// </summary>
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt DelayOnLive => GetManagedAsset(nameof(DelayOnLive)) as AssetInt;
        public AssetInt DelayOffLive => GetManagedAsset(nameof(DelayOffLive)) as AssetInt;
        public AssetInt Lux => GetManagedAsset(nameof(Lux)) as AssetInt;
        public AssetBool LuxInv => GetManagedAsset(nameof(LuxInv)) as AssetBool;

        public SmartLightRoomLightStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            // 86399 is 24 * 3600 - 1, the same number SmartLightStatus writes for its timers, so
            // these live delays stay one second short of a day.
            AddTagged("don", new AssetInt(nameof(DelayOnLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.DelayOnLive));
            AddTagged("doff", new AssetInt(nameof(DelayOffLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.DelayOffLive));
            // 65535 is the largest unsigned 16-bit value.
            AddTagged("l", new AssetInt(nameof(Lux), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", Keys.Lux));
            AddTagged("li", new AssetBool(nameof(LuxInv), false, false, false, Keys.LuxInv));
        }
    }
}
