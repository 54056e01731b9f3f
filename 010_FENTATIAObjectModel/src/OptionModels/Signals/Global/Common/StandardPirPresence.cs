/*
 * Keeps the mode, pulse, sensitivity and time of a PIR presence output as four managed integer
 * assets and converts them to and from StandardPirPresenceJson. Apart from the system name
 * "StdPirPresence" and the payload type it repeats the alarm and movement classes, so a change of
 * range or key made here is not carried over to the other two.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// PIR presence output: mode, pulse, sensitivity and time.
    /// </summary>
    public class StandardPirPresence : SignalOptionBase
    {
        public const string AssetMode = "Mode";
        public const string AssetPulse = "Pulse";
        public const string AssetSensitivity = "Sensitivity";
        public const string AssetTime = "Time";

        public AssetInt Mode => GetManagedAsset(AssetMode) as AssetInt;
        public AssetInt Pulse => GetManagedAsset(AssetPulse) as AssetInt;
        public AssetInt Sensitivity => GetManagedAsset(AssetSensitivity) as AssetInt;
        public AssetInt Time => GetManagedAsset(AssetTime) as AssetInt;

        /// <summary>
        /// The four registrations run in the constructor, so every property lookup after
        /// construction can find its asset; Init adds nothing further.
        /// </summary>
        public StandardPirPresence(int id, int ownerId) : base(id, ownerId, "StdPirPresence", "")
        {
            AddManagedAsset(new AssetInt(AssetMode, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetPulse, true, true, 1, 8, 1));
            AddManagedAsset(new AssetInt(AssetSensitivity, true, true, 0, 10, 5));
            AddManagedAsset(new AssetInt(AssetTime, true, true, 1, 10, 1));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The four assignments overwrite all settings, so a partial payload cannot update just
            // one field; omitted keys come through as 0.
            var json = JsonConvert.DeserializeObject<StandardPirPresenceJson>(info.SerializedContent);
            Mode.Value = json.Mode;
            Pulse.Value = json.Pulse;
            Sensitivity.Value = json.Sensitivity;
            Time.Value = json.Time;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardPirPresenceJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Mode = Mode.Value,
                Pulse = Pulse.Value,
                Sensitivity = Sensitivity.Value,
                Time = Time.Value,
            };
            return json;
        }
    }

    public class StandardPirPresenceJson : JSonParameter
    {
        public StandardPirPresenceJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("mode")]
        public int Mode { get; set; }

        [JsonProperty("pulse")]
        public int Pulse { get; set; }

        [JsonProperty("sensitivity")]
        public int Sensitivity { get; set; }

        /// <summary>
        /// Each key maps to an int property, the same type as the AssetInt it is copied into.
        /// </summary>
        [JsonProperty("time")]
        public int Time { get; set; }
    }
}
