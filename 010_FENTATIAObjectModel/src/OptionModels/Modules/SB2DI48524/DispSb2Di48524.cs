/*
 * Holds a car park display's type as a managed integer and writes it into its JSON parameter. A
 * static helper builds the list of display type labels an editor can show, keyed by the number
 * DispType stores, so choosing an entry means storing its key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.Localization.OldKeys;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SB2DI48524
{
    /// <summary>
    /// Car park display (SB2DI48524): display type.
    /// </summary>
    public class DispSb2Di48524 : BaseSin.BaseSin
    {
        public const string AssetDispType = "DispType";

        public AssetInt DispType => GetManagedAsset(AssetDispType) as AssetInt;

        public DispSb2Di48524(int id, int ownerId) : base(id, ownerId, "SB2DI48524")
        {
            // DispType spans 0 to 255 and starts at 0, the first entry of GetDisplayList.
            AddManagedAsset(new AssetInt(AssetDispType, true, true, 0, 255, 0));
        }

        /// <summary>
        /// The display types the module's editor lists, keyed by the value DispType stores (the
        /// order the wireless display interface's editor gives them).
        /// </summary>
        public static IDictionary<int, string> GetDisplayList()
        {
            // Position in this array is the stored value: 28 labels give keys 0 to 27. Inserting
            // or reordering an entry changes what every later stored value means, and values 28 to
            // 255 have no label.
            var keys = new[]
            {
                UILabels.CP2, UILabels.SBPDISA, UILabels.SBPDISAT, UILabels.SBPDISALH, UILabels.SBPDISALHT,
                UILabels.SBPDISARH, UILabels.SBPDISARHT, UILabels.SBPDIS2, UILabels.SBPDIS2T,
                UILabels.SBPDIS2AL, UILabels.SBPDIS2ALT, UILabels.SBPDIS2AR, UILabels.SBPDIS2ARH,
                UILabels.SBPDIS2ART, UILabels.SBPDIS3, UILabels.SBPDIS3T, UILabels.SBPDIS3AL,
                UILabels.SBPDIS3ALT, UILabels.SBPDIS3AR, UILabels.SBPDIS3ART, UILabels.SBPDIS1ARH,
                UILabels.SBPDIS1ARHT, UILabels.SBPDIS1ALH, UILabels.SBPDIS1ALHT, UILabels.SBPDIS4,
                UILabels.SBPDIS4T, UILabels.SBPDIS9, UILabels.SBPDIS9T,
            };
            // A new dictionary is built on each call; the keys come from the loop index, so Add
            // never meets a duplicate.
            var res = new Dictionary<int, string>();
            for (var i = 0; i < keys.Length; i++)
                res.Add(i, keys[i]);
            return res;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new DispSb2Di48524Json(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                DispType = DispType.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    public class DispSb2Di48524Json : BaseSinJson
    {
        public DispSb2Di48524Json(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("disptype")]
        public int DispType { get; set; }
    }
}
