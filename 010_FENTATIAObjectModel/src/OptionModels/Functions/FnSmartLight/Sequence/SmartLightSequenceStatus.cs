/*
 * Registers four live values of a light sequence, each under a short tag, and reads them back
 * through name-based getters.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Sequence;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence
{
    /// <summary>
    /// Live state of a light sequence: the step running, the number of steps and the time left in the step.
    /// </summary>
    public class SmartLightSequenceStatus : SmartLightOptionBase
    {
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt Step => GetManagedAsset(nameof(Step)) as AssetInt;
        public AssetInt Steps => GetManagedAsset(nameof(Steps)) as AssetInt;
        public AssetInt DelayLive => GetManagedAsset(nameof(DelayLive)) as AssetInt;

        public SmartLightSequenceStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            // Step and Steps both get the bounds 0 and 100, and nothing here checks that Step
            // stays at or below Steps.
            AddTagged("p", new AssetInt(nameof(Step), false, false, 0, 100, 0, FormatEnum.NoFormat, "", Keys.Step));
            AddTagged("ps", new AssetInt(nameof(Steps), false, false, 0, 100, 0, FormatEnum.NoFormat, "", Keys.Steps));
            // 86400 is a full day in seconds, one more than the 86399 that the room light and
            // occupancy live delays use.
            AddTagged("t", new AssetInt(nameof(DelayLive), false, false, 0, 86400, 0, FormatEnum.Engineering, "EngTimeSec", Keys.DelayLive));
        }
    }
}
