using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.CorridorLight;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight
{
    /// <summary>
    /// Corridor light of the smart light: the commands run when the corridor is entered and left, and whether entering reloads the energy save timer.
    /// </summary>
    public class SmartLightCorridorLight : SmartLightOptionBase
    {
        public AssetBool ReloadEs => GetManagedAsset(nameof(ReloadEs)) as AssetBool;
        public AssetSmartLightCmd ActionOn => GetManagedAsset(nameof(ActionOn)) as AssetSmartLightCmd;
        public AssetSmartLightCmd ActionOff => GetManagedAsset(nameof(ActionOff)) as AssetSmartLightCmd;

        public SmartLightCorridorLight(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("res", new AssetBool(nameof(ReloadEs), true, true, true, Keys.ReloadEs));
            AddTagged("aon", new AssetSmartLightCmd(nameof(ActionOn), true, true, Keys.ActionOn));
            AddTagged("aoff", new AssetSmartLightCmd(nameof(ActionOff), true, true, Keys.ActionOff));
        }
    }
}
