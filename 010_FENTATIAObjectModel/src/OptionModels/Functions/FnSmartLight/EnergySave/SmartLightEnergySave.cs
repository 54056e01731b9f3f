using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.EnergySave;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave
{
    /// <summary>
    /// Energy save of the smart light: the light goes off when the timer runs out; Action1 and Action2 are the commands run by it.
    /// </summary>
    public class SmartLightEnergySave : SmartLightOptionBase
    {
        public AssetInt Timer => GetManagedAsset(nameof(Timer)) as AssetInt;
        public AssetSmartLightCmd Action1 => GetManagedAsset(nameof(Action1)) as AssetSmartLightCmd;
        public AssetSmartLightCmd Action2 => GetManagedAsset(nameof(Action2)) as AssetSmartLightCmd;

        public SmartLightEnergySave(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("te", new AssetInt(nameof(Timer), true, true, 0, 86399, 3600, FormatEnum.Engineering, "EngTimeSec", Keys.Timer));
            AddTagged("a1", new AssetSmartLightCmd(nameof(Action1), true, true, Keys.Action1));
            AddTagged("a2", new AssetSmartLightCmd(nameof(Action2), true, true, Keys.Action2));
        }
    }
}
