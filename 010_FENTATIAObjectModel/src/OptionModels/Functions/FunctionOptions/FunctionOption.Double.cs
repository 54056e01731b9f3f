/*
 * Wraps a bounded double setting, with format and symbol, in a managed asset and converts it to
 * and from JSON. Unlike the integer and boolean options, the value travels as a string.
 * Serialization formats it with the invariant culture, and deserialization parses it back through
 * OptionHelper.DoubleFromString before handing it to the asset's live data. The asset is
 * registered under AssetContent in the constructor and read back through Content.
 */
using System;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using System.Globalization;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionDouble : FunctionOptionBase
    {
        #region Constructor

        public FunctionOptionDouble(int id, int ownerId, string systemName, double min, double max, double current, FormatEnum format, string symbol, ILocalizationKey localizationKey)
            : base(id, ownerId, systemName, localizationKey)
        {
            var m_content = new AssetDouble(AssetContent, true, true, min, max, current, format, symbol, localizationKey);
            AddManagedAsset(m_content);
        }

        #endregion

        #region Public Methods and Operators

        protected override void OnInit()
        {

        }

        #endregion

        #region Public Properties

        public AssetDouble Content => GetManagedAsset(AssetContent) as AssetDouble;
        #endregion


        #region Protected Methods

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var jsobj = JsonConvert.DeserializeObject<FunctionOptionDoubleJSon>(info.SerializedContent);
            // Parsing goes through OptionHelper.DoubleFromString rather than the JSON reader,
            // because the payload field is a string.
            Content.UpdateLiveData(OptionHelper.DoubleFromString(jsobj.Value));
            if (info.LiveDataStore)
            {
                Content.LiveDataStore();
            }
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Invariant culture keeps the decimal separator as '.', so 2.5 is written "2.5" and
            // not "2,5" under a culture that uses a comma.
            return new FunctionOptionDoubleJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) { Value = Content.Value.ToString(CultureInfo.InvariantCulture) };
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
    public class FunctionOptionDoubleJSon : JSonParameter
    {
        public FunctionOptionDoubleJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty(JsonField.Value)]
        public String Value { get; set; }
    }
}
