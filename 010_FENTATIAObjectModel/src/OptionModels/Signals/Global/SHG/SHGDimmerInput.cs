/*
 * Keeps the settings of one key of a glass dimmer interface as five assets and moves them to and
 * from JSON. Saving copies every value into an SHGDimmerInputJson. Loading reads that same shape
 * back and assigns each field to its asset, so a saved key restores its work mode, action, times
 * and dimmer. GetModeButton passes the action value on.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG
{
    /// <summary>
    /// Button mode of a glass dimmer key: Normal is the combination of press and hold.
    /// </summary>
    public enum ModeFlagEnum { Normal = 0, Press = 1, Hold = 2 }

    /// <summary>
    /// Key of a glass dimmer interface: work mode, its action (the editor's codes 0-8: off, S1, toggle off/S1, S2-S5, 100 %, select dimmer), press times (s) and the dimmer it drives.
    /// </summary>
    public class SHGDimmerInput : SignalOptionBase
    {
        public const string AssetWorkMode = "WorkMode";
        public const string AssetAction = "Action";
        public const string AssetTimeLong = "TimeLong";
        public const string AssetTimeVeryLong = "TimeVeryLong";
        public const string AssetDimmer = "Dimmer";

        public AssetInt WorkMode => GetManagedAsset(AssetWorkMode) as AssetInt;
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble TimeLong => GetManagedAsset(AssetTimeLong) as AssetDouble;
        public AssetDouble TimeVeryLong => GetManagedAsset(AssetTimeVeryLong) as AssetDouble;
        public AssetInt Dimmer => GetManagedAsset(AssetDimmer) as AssetInt;

        public SHGDimmerInput(int id, int ownerId) : base(id, ownerId, "SGHdimmerInput", "")
        {
            // These ints take no FormatEnum, unlike the DALI-2 options. Work mode ranges from 0 to
            // 3, action from 0 to 8 and dimmer from 0 to 3, and all start at 0.
            AddManagedAsset(new AssetInt(AssetWorkMode, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetAction, true, true, 0, 8, 0));
            // Both times range from 0 to 60. TimeLong starts at 1 and TimeVeryLong at 5.
            AddManagedAsset(new AssetDouble(AssetTimeLong, true, true, 0, 60, 1));
            AddManagedAsset(new AssetDouble(AssetTimeVeryLong, true, true, 0, 60, 5));
            AddManagedAsset(new AssetInt(AssetDimmer, true, true, 0, 3, 0));
        }

        /// <summary>
        /// Button mode written into the dimmer's configuration: the action of the key.
        /// </summary>
        public int GetModeButton()
        {
            // This returns Action, not WorkMode. A key with work mode 2 and action 5 gives 5.
            return Action.Value;
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Each field is assigned in turn. A key missing from the content leaves its JSON
            // default of 0, and that 0 is written to the asset.
            var json = JsonConvert.DeserializeObject<SHGDimmerInputJson>(info.SerializedContent);
            WorkMode.Value = json.WorkMode;
            Action.Value = json.Action;
            TimeLong.Value = json.TimeLong;
            TimeVeryLong.Value = json.TimeVeryLong;
            Dimmer.Value = json.Dimmer;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON parameter carries the Identifier's system name, SGHdimmerInput, its owner
            // and ParameterId.Value.
            var json = new SHGDimmerInputJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                WorkMode = WorkMode.Value,
                Action = Action.Value,
                TimeLong = TimeLong.Value,
                TimeVeryLong = TimeVeryLong.Value,
                Dimmer = Dimmer.Value,
            };
            return json;
        }
    }

    public class SHGDimmerInputJson : JSonParameter
    {
        public SHGDimmerInputJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The keys are the lower-case field names. OnUpdateFromSerializedObject reads them back,
        /// so renaming one stops saved keys from loading that field.
        /// </summary>
        [JsonProperty("workmode")]
        public int WorkMode { get; set; }

        [JsonProperty("action")]
        public int Action { get; set; }

        [JsonProperty("timelong")]
        public double TimeLong { get; set; }

        [JsonProperty("timeverylong")]
        public double TimeVeryLong { get; set; }

        [JsonProperty("dimmer")]
        public int Dimmer { get; set; }
    }
}
