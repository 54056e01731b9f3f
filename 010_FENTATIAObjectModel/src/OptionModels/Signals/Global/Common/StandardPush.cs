/*
 * Keeps the long and very long press times of a push button input as two managed double assets and
 * converts them to and from StandardPushJson. The assets and keys match the press-time part of the
 * switch-push and counter-switch-push options, so their "timelong" and "timeverylong" values read
 * into this class too.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Push button input: long and very long press times (s).
    /// </summary>
    public class StandardPush : SignalOptionBase
    {
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";

        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;

        /// <summary>
        /// TimeLong is registered with a last argument of 1 and TimeVeryLong with 5; nothing here
        /// compares them, so a very long time below the long time is accepted by these methods.
        /// </summary>
        public StandardPush(int id, int ownerId) : base(id, ownerId, "StdPush", "")
        {
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
        }

        protected override void Init()
        {
        }

        /// <summary>
        /// A payload lacking either key sets that time to 0.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<StandardPushJson>(info.SerializedContent);
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardPushJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
            };
            return json;
        }
    }

    public class StandardPushJson : JSonParameter
    {
        public StandardPushJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("timelong")]
        public double TimeLong { get; set; }

        [JsonProperty("timeverylong")]
        public double TimeVeryLong { get; set; }
    }
}
