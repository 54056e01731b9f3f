/*
 * Keeps the settings of one key of a glass temperature display as four assets and round-trips them
 * through SHGTemdisInputJson. It follows the dimmer key's layout without the dimmer field. Saving
 * copies each value into the JSON object, and loading assigns each field back to its asset in the
 * same order.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG
{
    /// <summary>
    /// Key of a glass temperature display: work mode, button action and press times (s).
    /// </summary>
    public class SHGTemdisInput : SignalOptionBase
    {
        public const string AssetWorkMode = "WorkMode";
        public const string AssetAction = "Action";
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";

        public AssetInt WorkMode => GetManagedAsset(AssetWorkMode) as AssetInt;
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;

        public SHGTemdisInput(int id, int ownerId) : base(id, ownerId, "SGHtemdisInput", "")
        {
            AddManagedAsset(new AssetInt(AssetWorkMode, true, true, 0, 3, 0));
            // Action ranges from 0 to 4 here, against 0 to 8 on the dimmer key. Work mode runs
            // from 0 to 3, and the two times run from 0 to 60 with defaults 1 and 5.
            AddManagedAsset(new AssetInt(AssetAction, true, true, 0, 4, 0));
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The four fields are written back in the order they were saved. Keys absent from the
            // content arrive as 0.
            var json = JsonConvert.DeserializeObject<SHGTemdisInputJson>(info.SerializedContent);
            WorkMode.Value = json.WorkMode;
            Action.Value = json.Action;
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The system name passed on is SGHtemdisInput, the label GlobalSignalPropertyHelper
            // maps back to this class.
            var json = new SHGTemdisInputJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                WorkMode = WorkMode.Value,
                Action = Action.Value,
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
            };
            return json;
        }
    }

    public class SHGTemdisInputJson : JSonParameter
    {
        public SHGTemdisInputJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The keys are the same as in the dimmer key's JSON, except that dimmer is absent.
        /// </summary>
        [JsonProperty("workmode")]
        public int WorkMode { get; set; }

        [JsonProperty("action")]
        public int Action { get; set; }

        [JsonProperty("timelong")]
        public double TimeLong { get; set; }

        [JsonProperty("timeverylong")]
        public double TimeVeryLong { get; set; }
    }
}
