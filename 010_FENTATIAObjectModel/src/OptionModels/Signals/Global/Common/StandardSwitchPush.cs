/*
 * Keeps the options of an input that works as switch or push button: contact type, input filter
 * and the long and very long press times. Two integer and two double assets are registered in the
 * constructor, fetched by name through the properties and copied field by field to and from
 * StandardSwitchPushJson. It matches the counter option minus the pulse weight.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Switch or push button input: contact, filter and press times (s).
    /// </summary>
    public class StandardSwitchPush : SignalOptionBase
    {
        public const string AssetNoNc = "NoNc";
        public const string AssetFilter = "Filter";
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";

        public AssetInt NoNc => GetManagedAsset(AssetNoNc) as AssetInt;
        public AssetInt Filter => GetManagedAsset(AssetFilter) as AssetInt;
        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;

        /// <summary>
        /// A counter payload parses here too: by default Newtonsoft skips the "weight" key, which
        /// has no matching property in this JSON class.
        /// </summary>
        public StandardSwitchPush(int id, int ownerId) : base(id, ownerId, "StdSwitchPush", "")
        {
            AddManagedAsset(new AssetInt(AssetNoNc, true, true, 0, 1, 0));
            AddManagedAsset(new AssetInt(AssetFilter, true, true, 0, 255, 0));
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The four assignments run in order; a payload missing "timelong" sets TimeLong to 0
            // rather than the 1 given at registration.
            var json = JsonConvert.DeserializeObject<StandardSwitchPushJson>(info.SerializedContent);
            NoNc.Value = json.NoNc;
            Filter.Value = json.Filter;
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The output has no weight, so a payload written here and read by the counter option
            // sets its Weight to 0.
            var json = new StandardSwitchPushJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                NoNc = NoNc.Value,
                Filter = Filter.Value,
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
            };
            return json;
        }
    }

    public class StandardSwitchPushJson : JSonParameter
    {
        public StandardSwitchPushJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("nonc")]
        public int NoNc { get; set; }

        [JsonProperty("filter")]
        public int Filter { get; set; }

        [JsonProperty("timelong")]
        public double TimeLong { get; set; }

        [JsonProperty("timeverylong")]
        public double TimeVeryLong { get; set; }
    }
}
