/*
 * Holds the live status of an interval timer, namely state, flags and remaining interval, as
 * integer assets. It converts them to and from the controller's short-key JSON. The constructor
 * registers the assets and the properties fetch them by name. Serialization copies current values
 * out, deserialization writes received values in as live data, and the tag list exposes one tag
 * per asset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval
{
    /// <summary>
    /// Live, read-only status of the interval timer: state, flags and the remaining interval.
    /// </summary>
    public class TimerIntervalStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names are used by the constructor, the properties and the tag list alike.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerIntervalLive = "TimerIntervalLive";

        /// <summary>
        /// A missing asset or a type mismatch with the registered one makes the property null.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerIntervalLive => GetManagedAsset(AssetTimerIntervalLive) as AssetInt;

        public TimerIntervalStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are shown in hexadecimal. The remaining interval takes 0 to 86399
            // seconds; it starts at 0 while the TimerInterval setting starts at 1.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetTimerIntervalLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Timer.Interval.State.TimerIntervalLive));
        }

        /// <summary>
        /// Creates a new object on every call from the three current values.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new TimerIntervalStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerIntervalLive = TimerIntervalLive.Value,
            };
        }

        /// <summary>
        /// All three values come from one parse; an absent key is written into live data as 0.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            TimerIntervalStatusJson st = JsonConvert.DeserializeObject<TimerIntervalStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerIntervalLive.UpdateLiveData(st.TimerIntervalLive);
        }

        /// <summary>
        /// Tag names are the asset names as they stand, in the same order as the JSON fields.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerIntervalLive, TimerIntervalLive),
            };
        }
    }

    /// <summary>
    /// Json of TimerIntervalStatus: the controller's short keys.
    /// </summary>
    public class TimerIntervalStatusJson : JSonParameter
    {
        public TimerIntervalStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// d carries the remaining interval in seconds; s and f match the state and flag keys of
        /// the other status options.
        /// </summary>
        [JsonProperty("d")]
        public int TimerIntervalLive { get; set; }
    }
}
