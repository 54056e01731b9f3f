/*
 * Holds the live status of a 0-10 V analog output as eight assets (two integers, four doubles and
 * two integer timers) and moves it to and from JSON. The constructor registers the assets by their
 * Asset* names, and the typed properties fetch them by those names. OnGetSerializedParameter
 * copies their values into an AnalogOutput10VStatusJson, and OnUpdateFromSerializedObject parses
 * one and pushes each field in as live data. OnGetTagInfo lists the same eight assets as tags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V
{
    /// <summary>
    /// Live, read-only status of the 0-10 V analog output: state, flags, the output, input, forced and disable values and the running disable and refresh timers.
    /// </summary>
    public class AnalogOutput10VStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names serve as both the property lookup keys and the tag names. TimerDisable and
        /// TimerRefresh match option names in AnalogOutput10VOptionHelper but here name assets
        /// inside this Status option.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValueOutput = "ValueOutput";
        public const string AssetValueInput = "ValueInput";
        public const string AssetValueForce = "ValueForce";
        public const string AssetValueDisable = "ValueDisable";
        public const string AssetTimerDisable = "TimerDisable";
        public const string AssetTimerRefresh = "TimerRefresh";

        /// <summary>
        /// Each read looks the asset up by name. The as cast gives null if the asset under that
        /// name is of another kind, so the four Value* assets must stay AssetDouble.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble ValueOutput => GetManagedAsset(AssetValueOutput) as AssetDouble;
        public AssetDouble ValueInput => GetManagedAsset(AssetValueInput) as AssetDouble;
        public AssetDouble ValueForce => GetManagedAsset(AssetValueForce) as AssetDouble;
        public AssetDouble ValueDisable => GetManagedAsset(AssetValueDisable) as AssetDouble;
        public AssetInt TimerDisable => GetManagedAsset(AssetTimerDisable) as AssetInt;
        public AssetInt TimerRefresh => GetManagedAsset(AssetTimerRefresh) as AssetInt;

        public AnalogOutput10VStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags have both bounds at 0 with hex formatting, as in AlarmStatus. Every
            // asset here passes false for both flags, unlike the settings assets.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The value assets share the -1e15 to 1e15 bounds and Dp3 formatting used by the
            // settings doubles.
            AddManagedAsset(new AssetDouble(AssetValueOutput, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Status.ValueOutput));
            AddManagedAsset(new AssetDouble(AssetValueInput, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Status.ValueInput));
            AddManagedAsset(new AssetDouble(AssetValueForce, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Status.ValueForce));
            AddManagedAsset(new AssetDouble(AssetValueDisable, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Status.ValueDisable));
            // The timers span 0 to 86399, one second short of 24 x 3600, the same numbers given to
            // the timer options in AnalogOutput10VOptionHelper.
            AddManagedAsset(new AssetInt(AssetTimerDisable, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.AnalogOutput10V.Status.TimerDisable));
            AddManagedAsset(new AssetInt(AssetTimerRefresh, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.AnalogOutput10V.Status.TimerRefresh));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // ParameterId.Value is passed as the uId of the JSON object, next to the identifier's
            // system name and owner id.
            return new AnalogOutput10VStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                ValueOutput = ValueOutput.Value,
                ValueInput = ValueInput.Value,
                ValueForce = ValueForce.Value,
                ValueDisable = ValueDisable.Value,
                TimerDisable = TimerDisable.Value,
                TimerRefresh = TimerRefresh.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys leave their fields at 0 or 0.0, and those zeros are pushed into the
            // assets like real readings.
            AnalogOutput10VStatusJson st = JsonConvert.DeserializeObject<AnalogOutput10VStatusJson>(info.SerializedContent);

            // Fields go in through UpdateLiveData, the same path as AlarmStatus, while the
            // settings option assigns Value instead.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            ValueOutput.UpdateLiveData(st.ValueOutput);
            ValueInput.UpdateLiveData(st.ValueInput);
            ValueForce.UpdateLiveData(st.ValueForce);
            ValueDisable.UpdateLiveData(st.ValueDisable);
            TimerDisable.UpdateLiveData(st.TimerDisable);
            TimerRefresh.UpdateLiveData(st.TimerRefresh);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tags pair the long asset names with the asset objects, in the order the constructor
            // registered them.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetValueOutput, ValueOutput),
                new TagJsonInfo(AssetValueInput, ValueInput),
                new TagJsonInfo(AssetValueForce, ValueForce),
                new TagJsonInfo(AssetValueDisable, ValueDisable),
                new TagJsonInfo(AssetTimerDisable, TimerDisable),
                new TagJsonInfo(AssetTimerRefresh, TimerRefresh),
            };
        }
    }

    /// <summary>
    /// Json of AnalogOutput10VStatus: the controller's short keys.
    /// </summary>
    public class AnalogOutput10VStatusJson : JSonParameter
    {
        public AnalogOutput10VStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Short keys are per class: tr here is TimerRefresh, while in AlarmStatusJson the same key
        /// carries TimerReset.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// The v* keys carry doubles, so a JSON integer such as 5 is read into these fields as 5.0.
        /// </summary>
        [JsonProperty("vo")]
        public double ValueOutput { get; set; }

        [JsonProperty("vi")]
        public double ValueInput { get; set; }

        [JsonProperty("vf")]
        public double ValueForce { get; set; }

        [JsonProperty("vd")]
        public double ValueDisable { get; set; }

        [JsonProperty("td")]
        public int TimerDisable { get; set; }

        [JsonProperty("tr")]
        public int TimerRefresh { get; set; }
    }
}
