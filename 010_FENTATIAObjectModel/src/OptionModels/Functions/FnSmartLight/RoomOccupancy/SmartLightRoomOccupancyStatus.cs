/*
 * Registers two live values of room occupancy, its state and its running off delay, under the tags
 * s and doff, the same tags the room light status gives its own state and off delay.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Occupancy;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy
{
    /// <summary>
    /// Live state of the room occupancy and its running off delay.
    /// </summary>
    public class SmartLightRoomOccupancyStatus : SmartLightOptionBase
    {
        /// <summary>
        /// The lookup uses the nameof string, so renaming the property also renames the asset it
        /// reads.
        /// </summary>
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt DelayOffLive => GetManagedAsset(nameof(DelayOffLive)) as AssetInt;

        public SmartLightRoomOccupancyStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            AddTagged("doff", new AssetInt(nameof(DelayOffLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.DelayOffLive));
        }
    }
}
