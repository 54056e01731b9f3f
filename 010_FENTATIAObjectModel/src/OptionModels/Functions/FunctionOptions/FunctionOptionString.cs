/*
 * A function option whose value is one string, stored as an AssetString under
 * FunctionOptionBase.AssetContent. It serializes that value into FunctionOptionStringJSon under
 * "val", and reads it back during deserialization. On deserialization it also stores the live data
 * when the incoming info asks for it. It exposes the content as a single tag named by the option's
 * system name.
 */
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionString : FunctionOptionBase
    {
        public FunctionOptionString(int id, int ownerId, string systemName, string current, ILocalizationKey localizationKey)
            : base(id, ownerId, systemName, localizationKey)
        {
            // LocalizationKey is assigned here even though the same key was already passed to the
            // base constructor.
            this.LocalizationKey = localizationKey;

            AssetString aval = new AssetString(FunctionOptionBase.AssetContent, true, true, current, localizationKey);

            this.AddManagedAsset(aval);

        }

        protected override void OnInit()
        {

        }

        public AssetString Content
        {
            get
            {
                return base.GetManagedAsset(AssetContent) as AssetString;
            }
        }

        /// <summary>
        /// Invoked to update internal parameters not directly relevant to Base
        /// used during initial deserialization
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The string in "val" becomes the asset's live data. LiveDataStore is then called only
            // when info.LiveDataStore is true.
            FunctionOptionStringJSon pcomp = Newtonsoft.Json.JsonConvert.DeserializeObject<FunctionOptionStringJSon>(info.SerializedContent);

            this.Content.UpdateLiveData(pcomp.Value);

            if (info.LiveDataStore)
            {
                this.Content.LiveDataStore();
            }

        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            FunctionOptionStringJSon p = new FunctionOptionStringJSon(this.Identifier.SystemName, this.Identifier.OwnerId, this.ParameterId.Value);
            p.Value = this.Content.Value;
            return p;
        }

        /// <summary>
        /// customDesc is not used, and only one tag is returned, named by the option's system name
        /// rather than by the asset name.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            List<TagJsonInfo> retVal = new List<TagJsonInfo>();

            retVal.Add(new TagJsonInfo(this.Identifier.SystemName, this.Content));

            return retVal;
        }


    }

    public class FunctionOptionStringJSon : JSonParameter
    {
        public FunctionOptionStringJSon(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {

        }

        /// <summary>
        /// The content string travels under the JSON name "val".
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public string Value { get; set; }
    }


}
