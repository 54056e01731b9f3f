/*
 * Keeps the analog output's live status as eight managed assets and maps them to and from a
 * short-key Json object. The constructor registers the assets with both boolean flags false, where
 * the settings pass true, and the typed properties fetch them by name. Incoming content is parsed
 * into DctOutputAnalogStatusJson and pushed into the assets with UpdateLiveData. Serialization
 * copies the current values back out, and OnGetTagInfo exposes each asset under its Asset* name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog
{
    /// <summary>
    /// Live, read-only status of the analog output: state, flags, the output, input, forced and disable values and the running disable and refresh timers.
    /// </summary>
    public class DctOutputAnalogStatus : FunctionOptionBase
    {
        /// <summary>
        /// These strings serve both as the keys of the managed assets and as the tag names in
        /// OnGetTagInfo, so a single rename changes both.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValueOutput = "ValueOutput";
        public const string AssetValueInput = "ValueInput";
        public const string AssetValueForce = "ValueForce";
        public const string AssetValueDisable = "ValueDisable";
        public const string AssetTimerDisableLive = "TimerDisableLive";
        public const string AssetTimerRefreshLive = "TimerRefreshLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble ValueOutput => GetManagedAsset(AssetValueOutput) as AssetDouble;
        public AssetDouble ValueInput => GetManagedAsset(AssetValueInput) as AssetDouble;
        public AssetDouble ValueForce => GetManagedAsset(AssetValueForce) as AssetDouble;
        public AssetDouble ValueDisable => GetManagedAsset(AssetValueDisable) as AssetDouble;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;
        public AssetInt TimerRefreshLive => GetManagedAsset(AssetTimerRefreshLive) as AssetInt;

        public DctOutputAnalogStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags have range 0 to 0 and are shown in hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The output, input, forced and disable values are doubles with the same ±10^15 range
            // and three-decimal format as the settings' input range.
            AddManagedAsset(new AssetDouble(AssetValueOutput, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.DctOutputAnalog.Status.ValueOutput));
            AddManagedAsset(new AssetDouble(AssetValueInput, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.DctOutputAnalog.Status.ValueInput));
            AddManagedAsset(new AssetDouble(AssetValueForce, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.DctOutputAnalog.Status.ValueForce));
            AddManagedAsset(new AssetDouble(AssetValueDisable, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.DctOutputAnalog.Status.ValueDisable));
            // Live timer counts are in seconds, 0 to 86399 with default 0, the same span as the
            // timer options created by the helper.
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.DctOutputAnalog.Status.TimerDisableLive));
            AddManagedAsset(new AssetInt(AssetTimerRefreshLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.DctOutputAnalog.Status.TimerRefreshLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Serialization writes the last received values back under the same short keys, so a
            // round trip through this Json keeps them unchanged.
            return new DctOutputAnalogStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                ValueOutput = ValueOutput.Value,
                ValueInput = ValueInput.Value,
                ValueForce = ValueForce.Value,
                ValueDisable = ValueDisable.Value,
                TimerDisableLive = TimerDisableLive.Value,
                TimerRefreshLive = TimerRefreshLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys deserialize to 0, so a partial status message passes 0 to
            // UpdateLiveData for every absent value.
            DctOutputAnalogStatusJson st = JsonConvert.DeserializeObject<DctOutputAnalogStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            ValueOutput.UpdateLiveData(st.ValueOutput);
            ValueInput.UpdateLiveData(st.ValueInput);
            ValueForce.UpdateLiveData(st.ValueForce);
            ValueDisable.UpdateLiveData(st.ValueDisable);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
            TimerRefreshLive.UpdateLiveData(st.TimerRefreshLive);
        }

        /// <summary>
        /// customDesc is not used; the list pairs each asset with its name in the same order as the
        /// constructor.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetValueOutput, ValueOutput),
                new TagJsonInfo(AssetValueInput, ValueInput),
                new TagJsonInfo(AssetValueForce, ValueForce),
                new TagJsonInfo(AssetValueDisable, ValueDisable),
                new TagJsonInfo(AssetTimerDisableLive, TimerDisableLive),
                new TagJsonInfo(AssetTimerRefreshLive, TimerRefreshLive),
            };
        }
    }

    /// <summary>
    /// Json of DctOutputAnalogStatus: the controller's short keys.
    /// </summary>
    public class DctOutputAnalogStatusJson : JSonParameter
    {
        public DctOutputAnalogStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// "f" is the same key the settings use for their flags, and "vi" is the key the digital
        /// status Json adds for its input value.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("vo")]
        public double ValueOutput { get; set; }

        [JsonProperty("vi")]
        public double ValueInput { get; set; }

        [JsonProperty("vf")]
        public double ValueForce { get; set; }

        [JsonProperty("vd")]
        public double ValueDisable { get; set; }

        [JsonProperty("td")]
        public int TimerDisableLive { get; set; }

        [JsonProperty("tr")]
        public int TimerRefreshLive { get; set; }
    }
}
