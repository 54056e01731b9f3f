/*
 * Exposes the energy save state and its running timer as two AssetInt values. The constructor
 * registers them under the tags s and t, and the properties fetch them back by name. Both pass
 * false for their two flags and start at 0.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.EnergySave;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave
{
    /// <summary>
    /// Live state of the energy save of the smart light and its running timer.
    /// </summary>
    public class SmartLightEnergySaveStatus : SmartLightOptionBase
    {
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt Timer => GetManagedAsset(nameof(Timer)) as AssetInt;

        public SmartLightEnergySaveStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            // The timer spans 0 to 86399 seconds, just under one day.
            AddTagged("t", new AssetInt(nameof(Timer), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Timer));
        }
    }
}
