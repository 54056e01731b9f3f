/*
 * Holds the live status of a delay timer as four integer assets and converts them to and from the
 * controller's short-key JSON. The constructor registers the assets, and the properties fetch them
 * by name. OnGetSerializedParameter copies current values out, and OnUpdateFromSerializedObject
 * writes received values in as live data. OnGetTagInfo lists one tag per asset, in the same order
 * as the JSON fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay
{
    /// <summary>
    /// Live, read-only status of the delay timer: state, flags and the remaining on and off delays.
    /// </summary>
    public class TimerDelayStatus : FunctionOptionBase
    {
        /// <summary>
        /// The constructor, the properties and the tag list share these names, and they double as
        /// the tag names.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerDelayOnLive = "TimerDelayOnLive";
        public const string AssetTimerDelayOffLive = "TimerDelayOffLive";

        /// <summary>
        /// Each property is fetched by name on every access; a missing asset or a type mismatch
        /// with the registered one makes it null.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerDelayOnLive => GetManagedAsset(AssetTimerDelayOnLive) as AssetInt;
        public AssetInt TimerDelayOffLive => GetManagedAsset(AssetTimerDelayOffLive) as AssetInt;

        public TimerDelayStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are shown in hexadecimal. Both live delays take 0 to 86399 seconds,
            // the same range as the TimerDelayOn and TimerDelayOff settings they count against.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetTimerDelayOnLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Timer.Delay.State.TimerDelayOnLive));
            AddManagedAsset(new AssetInt(AssetTimerDelayOffLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Timer.Delay.State.TimerDelayOffLive));
        }

        /// <summary>
        /// Creates a new object on every call, carrying the identity and the four current values.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new TimerDelayStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerDelayOnLive = TimerDelayOnLive.Value,
                TimerDelayOffLive = TimerDelayOffLive.Value,
            };
        }

        /// <summary>
        /// All four values come from one parse; a key missing from the payload is written into live
        /// data as 0.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            TimerDelayStatusJson st = JsonConvert.DeserializeObject<TimerDelayStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerDelayOnLive.UpdateLiveData(st.TimerDelayOnLive);
            TimerDelayOffLive.UpdateLiveData(st.TimerDelayOffLive);
        }

        /// <summary>
        /// Tag names are the asset names as they stand, such as "TimerDelayOnLive", listed in the
        /// same order as the JSON fields.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerDelayOnLive, TimerDelayOnLive),
                new TagJsonInfo(AssetTimerDelayOffLive, TimerDelayOffLive),
            };
        }
    }

    /// <summary>
    /// Json of TimerDelayStatus: the controller's short keys.
    /// </summary>
    public class TimerDelayStatusJson : JSonParameter
    {
        public TimerDelayStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// dn carries the remaining on delay and df the remaining off delay, both in seconds. s and
        /// f are the same keys the other status options use for state and flags.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("dn")]
        public int TimerDelayOnLive { get; set; }

        [JsonProperty("df")]
        public int TimerDelayOffLive { get; set; }
    }
}
