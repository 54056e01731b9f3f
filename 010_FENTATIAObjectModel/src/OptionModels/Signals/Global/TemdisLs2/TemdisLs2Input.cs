/*
 * Keeps the settings of one input of a two-input temperature display as four assets and
 * round-trips them through TemdisLs2InputJson. Unlike the glass keys, it has a text Type in place
 * of a work mode. Saving copies each value into the JSON object, and loading assigns each field
 * back to its asset in the same order.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.TemdisLs2
{
    /// <summary>
    /// Input of a two-input temperature display: type (the display's variant letter, "U" for the
    /// U models), action (0 to 4, as its panel lists them) and press times (s).
    /// </summary>
    public class TemdisLs2Input : SignalOptionBase
    {
        public const string AssetType = "Type";
        public const string AssetAction = "Action";
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";

        public AssetString Type => GetManagedAsset(AssetType) as AssetString;
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;

        public TemdisLs2Input(int id, int ownerId) : base(id, ownerId, "TemdisLs2Input", "")
        {
            // Type is a string that starts empty. No range is given for it, unlike the numeric
            // assets.
            AddManagedAsset(new AssetString(AssetType, true, true, string.Empty));
            // Action runs from 0 to 4. The two times run from 0 to 60 s with defaults 1 and 5, as
            // on the glass keys.
            AddManagedAsset(new AssetInt(AssetAction, true, true, 0, 4, 0));
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A content without a type key hands null, not an empty string, to Type.Value, since a
            // JSON string property defaults to null.
            var json = JsonConvert.DeserializeObject<TemdisLs2InputJson>(info.SerializedContent);
            Type.Value = json.Type;
            Action.Value = json.Action;
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The system name passed on is TemdisLs2Input, the same label
            // GlobalSignalPropertyHelper uses for this class.
            var json = new TemdisLs2InputJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Type = Type.Value,
                Action = Action.Value,
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
            };
            return json;
        }
    }

    public class TemdisLs2InputJson : JSonParameter
    {
        public TemdisLs2InputJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// OnUpdateFromSerializedObject reads these four keys back, so they must keep their
        /// spelling for saved inputs to load.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("action")]
        public int Action { get; set; }

        [JsonProperty("timelong")]
        public double TimeLong { get; set; }

        [JsonProperty("timeverylong")]
        public double TimeVeryLong { get; set; }
    }
}
