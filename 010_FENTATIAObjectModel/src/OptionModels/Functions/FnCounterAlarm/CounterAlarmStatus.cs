/*
 * Holds the counter alarm's live status as eleven named assets and converts it to and from the
 * controller's JSON. The constructor registers each asset under its Asset* name, and the typed
 * properties fetch it back by that name. OnGetSerializedParameter copies the current values into a
 * CounterAlarmStatusJson, OnUpdateFromSerializedObject writes parsed values into the assets as
 * live data, and OnGetTagInfo pairs the same assets with their names. All of these keep one order,
 * so a new field needs a constant, a registration, a property, a Json property and an entry in
 * each method.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm
{
    /// <summary>
    /// Live, read-only status of the counter alarm: state, flags, lamp, the counted value and deltas, and the times of start, stop and of the alarm's on, ack and off.
    /// </summary>
    public class CounterAlarmStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names link registration, property lookup and tag entries, so one string must serve
        /// all three.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetLamp = "Lamp";
        public const string AssetCountValue = "CountValue";
        public const string AssetCountDelta = "CountDelta";
        public const string AssetTimeDelta = "TimeDelta";
        public const string AssetUtcStart = "UtcStart";
        public const string AssetUtcStop = "UtcStop";
        public const string AssetUtcAlarmOn = "UtcAlarmOn";
        public const string AssetUtcAlarmAck = "UtcAlarmAck";
        public const string AssetUtcAlarmOff = "UtcAlarmOff";

        /// <summary>
        /// Each access repeats the lookup and casts with as. An asset of another type stored under
        /// the name gives null, and the call made on it afterwards throws.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Lamp => GetManagedAsset(AssetLamp) as AssetInt;
        public AssetDouble CountValue => GetManagedAsset(AssetCountValue) as AssetDouble;
        public AssetDouble CountDelta => GetManagedAsset(AssetCountDelta) as AssetDouble;
        public AssetDouble TimeDelta => GetManagedAsset(AssetTimeDelta) as AssetDouble;
        public AssetInt UtcStart => GetManagedAsset(AssetUtcStart) as AssetInt;
        public AssetInt UtcStop => GetManagedAsset(AssetUtcStop) as AssetInt;
        public AssetInt UtcAlarmOn => GetManagedAsset(AssetUtcAlarmOn) as AssetInt;
        public AssetInt UtcAlarmAck => GetManagedAsset(AssetUtcAlarmAck) as AssetInt;
        public AssetInt UtcAlarmOff => GetManagedAsset(AssetUtcAlarmOff) as AssetInt;

        public CounterAlarmStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // As in the counter's status, every asset here is built with both flags false. Lamp
            // spans 0 to 3 in Int format, while State and Flags get 0 to 0 in Hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetLamp, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Status.Lamp));
            // The count value and both deltas share the ±1e15 span with Dp3 format, so a negative
            // delta is within range.
            AddManagedAsset(new AssetDouble(AssetCountValue, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Status.CountValue));
            AddManagedAsset(new AssetDouble(AssetCountDelta, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Status.CountDelta));
            AddManagedAsset(new AssetDouble(AssetTimeDelta, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Status.TimeDelta));
            // The five times span 0 to 2147483647, which is int.MaxValue, matching the int fields
            // of the Json class.
            AddManagedAsset(new AssetInt(AssetUtcStart, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.CounterAlarm.Status.UtcStart));
            AddManagedAsset(new AssetInt(AssetUtcStop, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.CounterAlarm.Status.UtcStop));
            AddManagedAsset(new AssetInt(AssetUtcAlarmOn, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.CounterAlarm.Status.UtcAlarmOn));
            AddManagedAsset(new AssetInt(AssetUtcAlarmAck, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.CounterAlarm.Status.UtcAlarmAck));
            AddManagedAsset(new AssetInt(AssetUtcAlarmOff, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.CounterAlarm.Status.UtcAlarmOff));
        }

        /// <summary>
        /// Builds a fresh snapshot on every call, under the option's system name, owner id and
        /// ParameterId.Value.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new CounterAlarmStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Lamp = Lamp.Value,
                CountValue = CountValue.Value,
                CountDelta = CountDelta.Value,
                TimeDelta = TimeDelta.Value,
                UtcStart = UtcStart.Value,
                UtcStop = UtcStop.Value,
                UtcAlarmOn = UtcAlarmOn.Value,
                UtcAlarmAck = UtcAlarmAck.Value,
                UtcAlarmOff = UtcAlarmOff.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys come through as 0 and are pushed as live data like any real value. If
            // the content is the JSON literal null, st is null and the first line below throws.
            CounterAlarmStatusJson st = JsonConvert.DeserializeObject<CounterAlarmStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Lamp.UpdateLiveData(st.Lamp);
            CountValue.UpdateLiveData(st.CountValue);
            CountDelta.UpdateLiveData(st.CountDelta);
            TimeDelta.UpdateLiveData(st.TimeDelta);
            UtcStart.UpdateLiveData(st.UtcStart);
            UtcStop.UpdateLiveData(st.UtcStop);
            UtcAlarmOn.UpdateLiveData(st.UtcAlarmOn);
            UtcAlarmAck.UpdateLiveData(st.UtcAlarmAck);
            UtcAlarmOff.UpdateLiveData(st.UtcAlarmOff);
        }

        /// <summary>
        /// Returns one entry per asset, eleven in all, in registration order.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetLamp, Lamp),
                new TagJsonInfo(AssetCountValue, CountValue),
                new TagJsonInfo(AssetCountDelta, CountDelta),
                new TagJsonInfo(AssetTimeDelta, TimeDelta),
                new TagJsonInfo(AssetUtcStart, UtcStart),
                new TagJsonInfo(AssetUtcStop, UtcStop),
                new TagJsonInfo(AssetUtcAlarmOn, UtcAlarmOn),
                new TagJsonInfo(AssetUtcAlarmAck, UtcAlarmAck),
                new TagJsonInfo(AssetUtcAlarmOff, UtcAlarmOff),
            };
        }
    }

    /// <summary>
    /// Json of CounterAlarmStatus: the controller's short keys.
    /// </summary>
    public class CounterAlarmStatusJson : JSonParameter
    {
        /// <summary>
        /// The identity goes to the base. The fields are filled by the object initializer in
        /// OnGetSerializedParameter.
        /// </summary>
        public CounterAlarmStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The attributes fix the keys the controller sends and reads. C# names can change freely,
        /// but the strings cannot change unless the controller changes too.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("l")]
        public int Lamp { get; set; }

        [JsonProperty("cv")]
        public double CountValue { get; set; }

        [JsonProperty("cd")]
        public double CountDelta { get; set; }

        [JsonProperty("td")]
        public double TimeDelta { get; set; }

        /// <summary>
        /// All eleven keys must stay distinct, because Json.NET rejects a class in which two
        /// members share one property name.
        /// </summary>
        [JsonProperty("uc")]
        public int UtcStart { get; set; }

        [JsonProperty("us")]
        public int UtcStop { get; set; }

        [JsonProperty("uao")]
        public int UtcAlarmOn { get; set; }

        [JsonProperty("uaa")]
        public int UtcAlarmAck { get; set; }

        [JsonProperty("uac")]
        public int UtcAlarmOff { get; set; }
    }
}
