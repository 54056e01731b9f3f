/*
 * Wraps a bounded integer setting, with display format and symbol, in an AssetInt and maps it to
 * and from FunctionOptionIntJSon. The constructor registers the asset under AssetContent, and
 * Content looks it up again by that key, yielding null through the as-cast if the stored asset is
 * not an AssetInt. Deserialization writes the parsed int into the asset's live data and calls
 * LiveDataStore only when the DeserializationInfo flag is set. Serialization reads Content.Value
 * back into the payload.
 */
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionInt : FunctionOptionBase
    {
        #region Constructor

        public FunctionOptionInt(int id, int ownerId, string systemName, int min, int max, int current, FormatEnum format, string symbol, ILocalizationKey localizationKey)
            : base(id, ownerId, systemName, localizationKey)
        {
            var m_content = new AssetInt(AssetContent, true, true, min, max, current, format, symbol, localizationKey);

            AddManagedAsset(m_content);
        }

        #endregion

        #region Public Methods and Operators

        protected override void OnInit()
        {

        }

        #endregion

        #region Public Properties

        public AssetInt Content => GetManagedAsset(AssetContent) as AssetInt;

        #endregion
        #region Protected Methods

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var jsobj = JsonConvert.DeserializeObject<FunctionOptionIntJSon>(info.SerializedContent);
            Content.UpdateLiveData(jsobj.Value);

            if (info.LiveDataStore)
            {
                Content.LiveDataStore();
            }
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new FunctionOptionIntJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) { Value = Content.Value };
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

    /// <summary>
    /// Also used by FunctionOptionEnum&lt;T&gt;, so changing its fields changes the JSON of enum
    /// options too.
    /// </summary>
    public class FunctionOptionIntJSon : JSonParameter
    {
        public FunctionOptionIntJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty(JsonField.Value)]
        public int Value { get; set; }
    }
}
