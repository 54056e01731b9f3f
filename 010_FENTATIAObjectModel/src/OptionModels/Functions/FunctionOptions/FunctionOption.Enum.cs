/*
 * Holds an enum-typed setting in an AssetEnum<T> but exchanges it with JSON as a plain integer. It
 * reuses FunctionOptionIntJSon from the Int option instead of a payload class of its own. The
 * constructor also assigns LocalizationKey directly, besides passing the key to the base and the
 * asset.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionEnum<T> : FunctionOptionBase where T : struct, IConvertible
    {
        #region Constructor

        /// <summary>
        /// min, max and current are ints, not values of T, and are passed unchanged to the asset.
        /// </summary>
        public FunctionOptionEnum(int id, int ownerId, string systemName, int min, int max, int current, ILocalizationKey localizationKey)
            : base(id, ownerId, systemName, localizationKey)
        {
            LocalizationKey = localizationKey;
            var m_content = new AssetEnum<T>(AssetContent, true, true, min, max, current, localizationKey);
            AddManagedAsset(m_content);
        }

        #endregion

        #region Public Methods and Operators

        protected override void OnInit()
        {

        }

        #endregion

        #region Public Properties    

        public AssetEnum<T> Content => GetManagedAsset(AssetContent) as AssetEnum<T>;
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
            // Convert.ToInt32 turns the asset's value into the integer written under "val",
            // matching what OnUpdateFromSerializedObject reads back through the same payload
            // class.
            return new FunctionOptionIntJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value) { Value = Convert.ToInt32(Content.Value) };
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
}
