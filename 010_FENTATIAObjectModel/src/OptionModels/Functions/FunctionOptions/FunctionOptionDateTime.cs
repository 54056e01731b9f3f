/*
 * Wraps one date-time value as a function option. The constructor registers a managed
 * AssetDateTime under the content name and stores the bounds, current value and symbol. Init then
 * applies them to that asset. Serialization writes the value and measure unit name as JSON, and
 * deserialization pushes the value back into the asset, passing along whether the update is live.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using Keys = FENTATIA.Localization.Keys.Common;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionDateTime : FunctionOptionBase
    {
        public FunctionOptionDateTime(int id, int ownerId, bool isPersistent, string systemName,
            DateTime min, DateTime max, DateTime current, string symbol, ILocalizationKey localizationKey)
            : base(id, ownerId, isPersistent, systemName)
        {
            this.LocalizationKey = localizationKey;
            // The asset must be registered before Init runs, because Init reaches it through
            // Content, which looks it up by the same AssetContent name.
            var content = new AssetDateTime(AssetContent, isPersistent, true);
            AddManagedAsset(content);

            _min = min;
            _max = max;
            _current = current;
            _symbol = symbol;

            // Init reads the four fields, so it must run after they are assigned here.
            Init();
        }

        private DateTime _min;
        private DateTime _max;
        private DateTime _current;
        private string _symbol;

        protected override void Init()
        {
            // Content is found by a type test against AssetDateTime, so it would be null if the
            // managed asset under AssetContent were of another type.
            Content.SetDefault(_min, _max, _current, _symbol, Keys.AssetContent, 0, true);
        }

        public AssetDateTime Content => GetManagedAsset(AssetContent) as AssetDateTime;

        #region Serialization

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var data = JsonConvert.DeserializeObject<FunctionOptionDateTimeJSon>(info.SerializedContent);

            Content.UpdateData(data.Value, info.IsLiveUpdate);
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // ParameterId.Value becomes the JSON uniqueId, which the base JSON shape omits when it
            // is -1.
            var data = new FunctionOptionDateTimeJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Value = Content.Value,
                MeasureUnitSystemName = Content.MeasureUnit.SystemName
            };

            var result = JsonConvert.SerializeObject(data);
            return result;
        }

        #endregion
    }
}
