/*
 * Exposes a switch command display option backed by one AssetDisplayInfo registered under the name
 * Info. The constructor registers that asset and calls Init, which empties the asset's list.
 * Serialization returns the asset's own JSON text for the list, and this class's deserialization
 * method does nothing.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Memento;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class SwitchCommandDisplay : FunctionOptionBase
    {
        public const string AssetInfo = "Info";

        #region Parameters getters
        public AssetDisplayInfo DisplayInfo => GetManagedAsset(AssetInfo) as AssetDisplayInfo;
        #endregion // Parameters getters 

        public SwitchCommandDisplay(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey) : base(id, ownerId, isPersistent, systemName)
        {
            LocalizationKey = localizationKey;
            AssetDisplayInfo dispInfo = new AssetDisplayInfo(AssetInfo, isPersistent);
            AddManagedAsset(dispInfo);
            Init();
        }

        protected override void Init()
        {
            this.DisplayInfo.SetDefault();
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // we dont need this because the asset of the parameter overload this process
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // The output is a bare JSON array of DisplayInfo, without the system name, owner or
            // parameter id that the other options wrap around their values.
            return this.DisplayInfo.GetAsFormattedText();
        }
    }
}
