/*
 * Carries the counter alarm's action request as an action code plus count and time warning and
 * alarm set-points, all held as named assets and serialized for the controller. Unlike the status
 * options, its assets are built with both flags true. Incoming JSON is written through each
 * asset's Value setter rather than UpdateLiveData, and the class provides no tag list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm
{
    /// <summary>
    /// The action request of the counter alarm: the action with the warning and alarm set-points it writes; sent to the controller with its short keys.
    /// </summary>
    public class CounterAlarmAction : FunctionOptionBase
    {
        public const string AssetAction = "Action";
        public const string AssetCountWarning = "CountWarning";
        public const string AssetCountAlarm = "CountAlarm";
        public const string AssetTimeWarning = "TimeWarning";
        public const string AssetTimeAlarm = "TimeAlarm";

        /// <summary>
        /// Each property looks its asset up by name on every access and casts with as. An asset of
        /// another type stored under the name gives null.
        /// </summary>
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble CountWarning => GetManagedAsset(AssetCountWarning) as AssetDouble;
        public AssetDouble CountAlarm => GetManagedAsset(AssetCountAlarm) as AssetDouble;
        public AssetDouble TimeWarning => GetManagedAsset(AssetTimeWarning) as AssetDouble;
        public AssetDouble TimeAlarm => GetManagedAsset(AssetTimeAlarm) as AssetDouble;

        public CounterAlarmAction(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Action spans 0 to 4095 (2^12 − 1) in Int format. The four set-points share the ±1e15
            // span with Dp3 format.
            AddManagedAsset(new AssetInt(AssetAction, true, true, 0, 4095, 0, FormatEnum.Int, "", Localization.Keys.Function.Generic.Parameters.Action));
            AddManagedAsset(new AssetDouble(AssetCountWarning, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountWarning));
            AddManagedAsset(new AssetDouble(AssetCountAlarm, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountAlarm));
            AddManagedAsset(new AssetDouble(AssetTimeWarning, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeWarning));
            AddManagedAsset(new AssetDouble(AssetTimeAlarm, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeAlarm));
        }

        /// <summary>
        /// Builds the outgoing request from the current asset values. TimeWarning and TimeAlarm
        /// accept negative values here, although the matching helper options start their span at 0.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new CounterAlarmActionJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                CountWarning = CountWarning.Value,
                CountAlarm = CountAlarm.Value,
                TimeWarning = TimeWarning.Value,
                TimeAlarm = TimeAlarm.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys missing from the content deserialize to 0 and are assigned like any other
            // value, so a partial message writes 0 into each omitted set-point.
            CounterAlarmActionJson st = JsonConvert.DeserializeObject<CounterAlarmActionJson>(info.SerializedContent);

            Action.Value = st.Action;
            CountWarning.Value = st.CountWarning;
            CountAlarm.Value = st.CountAlarm;
            TimeWarning.Value = st.TimeWarning;
            TimeAlarm.Value = st.TimeAlarm;
        }
    }

    /// <summary>
    /// Json of CounterAlarmAction: the controller's short keys.
    /// </summary>
    public class CounterAlarmActionJson : JSonParameter
    {
        /// <summary>
        /// The base receives the identity. The action fields are filled by the object initializer
        /// in OnGetSerializedParameter.
        /// </summary>
        public CounterAlarmActionJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The attributes fix these short keys. The C# names can change freely, but the strings can
        /// only change together with the controller.
        /// </summary>
        [JsonProperty("act")]
        public int Action { get; set; }

        [JsonProperty("cw")]
        public double CountWarning { get; set; }

        [JsonProperty("ca")]
        public double CountAlarm { get; set; }

        [JsonProperty("tw")]
        public double TimeWarning { get; set; }

        [JsonProperty("ta")]
        public double TimeAlarm { get; set; }
    }
}
