using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail.SpecificAsset
{
    /// <summary>
    /// Asset holding a list of ids (the receivers chosen from the shared mail or SMS list); its text
    /// form is a Json array, e.g. "[3,7]".
    /// </summary>
    public class AssetIdList : AssetObject
    {
        public AssetIdList(string name, bool isPersistent, ILocalizationKey key)
            : base(name, nameof(AssetIdList), isPersistent)
        {
            LocalizationKey = key;
            Items = new List<int>();
        }

        public List<int> Items { get; set; }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Items);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.Restored;
            Items = JsonConvert.DeserializeObject<List<int>>(encodedSource) ?? new List<int>();
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
