/*
 * Mirrors a sequence function's live status as seven integer assets: the state, the flags, the
 * current step, the step count and three running timers. OnUpdateFromSerializedObject parses a
 * SequenceStatusJson and writes each value into its asset, and OnGetSerializedParameter rebuilds
 * that object from the assets. OnGetTagInfo reports each asset under its own asset name constant.
 * The constants, properties, constructor, both conversion methods, the tag list and the JSON class
 * must all list the same seven values. If a property is missing from the JSON class, its value is
 * lost on both the read and the write path.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSequence
{
    /// <summary>
    /// Live, read-only status of the sequence: state, flags, the current step and the step count, and the running step, recycle and disable timers.
    /// </summary>
    public class SequenceStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names also become the tag names in OnGetTagInfo, so renaming a constant changes
        /// the tag reported for that value.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetStep = "Step";
        /// <summary>
        /// "Steps" differs from "Step" by one letter. A typo between them mixes up the current step
        /// and the count without any error, since both are AssetInt.
        /// </summary>
        public const string AssetSteps = "Steps";
        public const string AssetTimerStepLive = "TimerStepLive";
        public const string AssetTimerRecycleLive = "TimerRecycleLive";
        public const string AssetTimerDisableLive = "TimerDisableLive";

        /// <summary>
        /// Each access does a fresh lookup. The as-cast gives null, not an exception, when a name
        /// or type does not match the registration.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Step => GetManagedAsset(AssetStep) as AssetInt;
        public AssetInt Steps => GetManagedAsset(AssetSteps) as AssetInt;
        public AssetInt TimerStepLive => GetManagedAsset(AssetTimerStepLive) as AssetInt;
        public AssetInt TimerRecycleLive => GetManagedAsset(AssetTimerRecycleLive) as AssetInt;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;

        public SequenceStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags pass 0 for all three numeric arguments and display in hex, like the
            // multigate status.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Step and Steps share the arguments 0, 200, 0, so the current step and the count use
            // the same numeric limits.
            AddManagedAsset(new AssetInt(AssetStep, false, false, 0, 200, 0, FormatEnum.Int, "", Localization.Keys.Function.Sequence.Status.Step));
            AddManagedAsset(new AssetInt(AssetSteps, false, false, 0, 200, 0, FormatEnum.Int, "", Localization.Keys.Function.Sequence.Status.Steps));
            // All three live timers pass 86399 (24 × 3600 − 1) with format EngTimeSec, the same as
            // the editable timers built in SequenceOptionHelper.
            AddManagedAsset(new AssetInt(AssetTimerStepLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Status.TimerStepLive));
            AddManagedAsset(new AssetInt(AssetTimerRecycleLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Status.TimerRecycleLive));
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Status.TimerDisableLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SequenceStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Step = Step.Value,
                Steps = Steps.Value,
                TimerStepLive = TimerStepLive.Value,
                TimerRecycleLive = TimerRecycleLive.Value,
                TimerDisableLive = TimerDisableLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys absent from the content leave 0 in the JSON object, and that 0 is pushed into
            // the asset just like a received value.
            SequenceStatusJson st = JsonConvert.DeserializeObject<SequenceStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Step.UpdateLiveData(st.Step);
            Steps.UpdateLiveData(st.Steps);
            TimerStepLive.UpdateLiveData(st.TimerStepLive);
            TimerRecycleLive.UpdateLiveData(st.TimerRecycleLive);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
        }

        /// <summary>
        /// customDesc is ignored. Each tag is the asset's own name constant, so the seven tags
        /// always match the seven names above.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetStep, Step),
                new TagJsonInfo(AssetSteps, Steps),
                new TagJsonInfo(AssetTimerStepLive, TimerStepLive),
                new TagJsonInfo(AssetTimerRecycleLive, TimerRecycleLive),
                new TagJsonInfo(AssetTimerDisableLive, TimerDisableLive),
            };
        }
    }

    /// <summary>
    /// Json of SequenceStatus: the controller's short keys.
    /// </summary>
    public class SequenceStatusJson : JSonParameter
    {
        public SequenceStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The keys are short: "st" is the current step and "sts" is the step count. "ts", "tr" and
        /// "td" are the step, recycle and disable timers, in that order.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("st")]
        public int Step { get; set; }

        [JsonProperty("sts")]
        public int Steps { get; set; }

        [JsonProperty("ts")]
        public int TimerStepLive { get; set; }

        [JsonProperty("tr")]
        public int TimerRecycleLive { get; set; }

        [JsonProperty("td")]
        public int TimerDisableLive { get; set; }
    }
}
