/*
 * Keeps the options of an input that can act as counter, switch or push button: the contact type,
 * an input filter, the long and very long press times and a pulse weight. The constructor
 * registers three integer and two double assets, the properties fetch them by name, and the two
 * overrides copy all five values between the assets and a StandardCounterSwitchPushJson payload.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// The work modes of a counter, switch or push button input, by the value its panel stores.
    /// </summary>
    public enum StandardCounterSwitchPushModel
    {
        /// <summary>
        /// With no explicit values the members number 0, 1 and 2 in declaration order, so
        /// reordering or inserting a member changes the number every stored value stands for.
        /// </summary>
        Counter,
        Switch,
        PushButton
    }

    /// <summary>
    /// Counter, switch or push button input: contact, filter, press times (s) and pulse weight.
    /// </summary>
    public class StandardCounterSwitchPush : SignalOptionBase
    {
        public const string AssetNoNc = "NoNc";
        public const string AssetFilter = "Filter";
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";
        public const string AssetWeight = "Weight";

        public AssetInt NoNc => GetManagedAsset(AssetNoNc) as AssetInt;
        public AssetInt Filter => GetManagedAsset(AssetFilter) as AssetInt;
        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;
        public AssetInt Weight => GetManagedAsset(AssetWeight) as AssetInt;

        /// <summary>
        /// The system name passed to the base, "StdCounterSwitchPush", differs from the class name;
        /// this string, not the type name, is what the base constructor receives.
        /// </summary>
        public StandardCounterSwitchPush(int id, int ownerId) : base(id, ownerId, "StdCounterSwitchPush", "")
        {
            AddManagedAsset(new AssetInt(AssetNoNc, true, true, 0, 1, 0));
            AddManagedAsset(new AssetInt(AssetFilter, true, true, 0, 255, 0));
            // The press times are double assets while the other three are integers, and the JSON
            // class declares TimeLong and TimeVeryLong as double and the rest as int to match.
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
            AddManagedAsset(new AssetInt(AssetWeight, true, true, 0, 65535, 1));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A missing "weight" key sets Weight to 0, not the 1 given as its last registration
            // argument.
            var json = JsonConvert.DeserializeObject<StandardCounterSwitchPushJson>(info.SerializedContent);
            NoNc.Value = json.NoNc;
            Filter.Value = json.Filter;
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
            Weight.Value = json.Weight;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardCounterSwitchPushJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                NoNc = NoNc.Value,
                Filter = Filter.Value,
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
                Weight = Weight.Value,
            };
            return json;
        }
    }

    public class StandardCounterSwitchPushJson : JSonParameter
    {
        public StandardCounterSwitchPushJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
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

        [JsonProperty("weight")]
        public int Weight { get; set; }
    }
}
