/*
 * Holds the live status of an alarm function as eight integer assets and moves it to and from
 * JSON. The constructor registers the assets under the Asset* names, and the typed properties
 * fetch them back by those names on every read. The three overrides walk the same eight assets.
 * OnGetSerializedParameter copies their values into an AlarmStatusJson,
 * OnUpdateFromSerializedObject parses one and pushes each field in as live data, and OnGetTagInfo
 * lists the assets as tags. AlarmStatusJson maps each field to a short JSON key, so the asset
 * names never appear in the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm
{
    /// <summary>
    /// Live, read-only status of the alarm: state, flags, the running reset and siren timers, lamp and the times of the alarm's on, off and ack.
    /// </summary>
    public class AlarmStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each asset name is both the lookup key for its property below and its tag name in
        /// OnGetTagInfo, so renaming one changes both at once.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerReset = "TimerReset";
        public const string AssetTimerSiren = "TimerSiren";
        public const string AssetLamp = "Lamp";
        public const string AssetUtcAlarmOn = "UtcAlarmOn";
        public const string AssetUtcAlarmOff = "UtcAlarmOff";
        public const string AssetUtcAlarmAck = "UtcAlarmAck";

        /// <summary>
        /// Each property looks its asset up again on every access. The as cast yields null if the
        /// asset under that name is not an AssetInt.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerReset => GetManagedAsset(AssetTimerReset) as AssetInt;
        public AssetInt TimerSiren => GetManagedAsset(AssetTimerSiren) as AssetInt;
        public AssetInt Lamp => GetManagedAsset(AssetLamp) as AssetInt;
        public AssetInt UtcAlarmOn => GetManagedAsset(AssetUtcAlarmOn) as AssetInt;
        public AssetInt UtcAlarmOff => GetManagedAsset(AssetUtcAlarmOff) as AssetInt;
        public AssetInt UtcAlarmAck => GetManagedAsset(AssetUtcAlarmAck) as AssetInt;

        public AlarmStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // All eight status assets pass false for both flags, unlike the
            // AnalogOutput10VSettings assets, which pass true. State and Flags also have both
            // bounds at 0 with hex formatting.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The timers span 0 to 86399 with EngTimeSec formatting. 86399 seconds is one second
            // short of a full day (24 x 3600 = 86400).
            AddManagedAsset(new AssetInt(AssetTimerReset, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Alarm.Status.TimerReset));
            AddManagedAsset(new AssetInt(AssetTimerSiren, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Alarm.Status.TimerSiren));
            AddManagedAsset(new AssetInt(AssetLamp, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Alarm.Status.Lamp));
            // The upper bound 2147483647 is int.MaxValue, the most the int fields of
            // AlarmStatusJson can hold, shown in epoch format.
            AddManagedAsset(new AssetInt(AssetUtcAlarmOn, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.Alarm.Status.UtcAlarmOn));
            AddManagedAsset(new AssetInt(AssetUtcAlarmOff, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.Alarm.Status.UtcAlarmOff));
            AddManagedAsset(new AssetInt(AssetUtcAlarmAck, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.Alarm.Status.UtcAlarmAck));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // ParameterId.Value is passed as the uId of the JSON object, next to the system name
            // and owner id taken from Identifier.
            return new AlarmStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerReset = TimerReset.Value,
                TimerSiren = TimerSiren.Value,
                Lamp = Lamp.Value,
                UtcAlarmOn = UtcAlarmOn.Value,
                UtcAlarmOff = UtcAlarmOff.Value,
                UtcAlarmAck = UtcAlarmAck.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key absent from the content leaves its field at 0, and that 0 is then pushed into
            // the matching asset like any other reading.
            AlarmStatusJson st = JsonConvert.DeserializeObject<AlarmStatusJson>(info.SerializedContent);

            // Values go in through UpdateLiveData, whereas AnalogOutput10VSettings assigns Value
            // directly.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerReset.UpdateLiveData(st.TimerReset);
            TimerSiren.UpdateLiveData(st.TimerSiren);
            Lamp.UpdateLiveData(st.Lamp);
            UtcAlarmOn.UpdateLiveData(st.UtcAlarmOn);
            UtcAlarmOff.UpdateLiveData(st.UtcAlarmOff);
            UtcAlarmAck.UpdateLiveData(st.UtcAlarmAck);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tags pair the long asset names with the asset objects, not with the short JSON keys,
            // in the order the constructor registered them.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerReset, TimerReset),
                new TagJsonInfo(AssetTimerSiren, TimerSiren),
                new TagJsonInfo(AssetLamp, Lamp),
                new TagJsonInfo(AssetUtcAlarmOn, UtcAlarmOn),
                new TagJsonInfo(AssetUtcAlarmOff, UtcAlarmOff),
                new TagJsonInfo(AssetUtcAlarmAck, UtcAlarmAck),
            };
        }
    }

    /// <summary>
    /// Json of AlarmStatus: the controller's short keys.
    /// </summary>
    public class AlarmStatusJson : JSonParameter
    {
        public AlarmStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These short keys are the names read from and written to the JSON. Renaming a C# property
        /// is harmless, but changing a key string stops that value from being read from content
        /// that uses the old key.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("tr")]
        public int TimerReset { get; set; }

        [JsonProperty("ts")]
        public int TimerSiren { get; set; }

        [JsonProperty("l")]
        public int Lamp { get; set; }

        [JsonProperty("un")]
        public int UtcAlarmOn { get; set; }

        [JsonProperty("uf")]
        public int UtcAlarmOff { get; set; }

        [JsonProperty("ua")]
        public int UtcAlarmAck { get; set; }
    }
}
