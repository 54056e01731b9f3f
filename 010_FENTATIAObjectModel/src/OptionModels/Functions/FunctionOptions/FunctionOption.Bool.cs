/*
 * Wraps a single boolean setting in a managed asset and moves its value to and from JSON. The
 * constructor registers an AssetBool under the AssetContent key, and Content fetches it back by
 * that key. Deserialization pushes the parsed value into the asset's live data and calls
 * LiveDataStore only when the incoming info asks for it. Serialization copies the current value
 * into a FunctionOptionBoolJSon tagged with the option's system name, owner id and parameter id.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionBool : FunctionOptionBase
    {
        #region Constructor

        public FunctionOptionBool(int id, int ownerId, string systemName, bool current, ILocalizationKey localizationKey)
            : base(id, ownerId, systemName, localizationKey)
        {
            // The asset gets the caller's initial value and the option's own localization key; it
            // is kept only through AddManagedAsset, so Content is the way to reach it afterwards.
            var m_content = new AssetBool(AssetContent, true, true, current, localizationKey);
            AddManagedAsset(m_content);
        }

        #endregion

        #region Public Methods and Operators

        protected override void OnInit()
        {

        }

        #endregion

        #region Public Properties
        public AssetBool Content => GetManagedAsset(AssetContent) as AssetBool;
        #endregion

        #region Protected Methods

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var jsobj = JsonConvert.DeserializeObject<FunctionOptionBoolJSon>(info.SerializedContent);
            Content.UpdateLiveData(jsobj.Value);

            if (info.LiveDataStore)
            {
                Content.LiveDataStore();
            }
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new FunctionOptionBoolJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) { Value = Content.Value };
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // converts the internal information into taginfo structure for serialization
            var result = new List<TagJsonInfo>();
            result.Add(new TagJsonInfo(Identifier.SystemName, Content));

            return result;
        }

        #endregion

    }
    public class FunctionOptionBoolJSon : JSonParameter
    {
        public FunctionOptionBoolJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty(JsonField.Value)]
        public bool Value { get; set; }
    }
}
