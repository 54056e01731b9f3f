/*
 * Mirrors the smart calendar's live status as five assets and converts them to and from the
 * controller's compact JSON. The constructor registers each asset under a name constant, and the
 * getters look the asset up again by that name. OnGetSerializedParameter copies the current values
 * into a SmartCalendarStatusJson. OnUpdateFromSerializedObject pushes a received JSON into the
 * assets as live data. OnGetTagInfo lists the same assets as tags, and FlagsEnum gives names to
 * the flag bits.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar
{
    /// <summary>
    /// Live, read-only status of the smart calendar: state, flags, the time and text of the next activity and the running disable timer.
    /// </summary>
    public class SmartCalendarStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each constant serves as the asset's registration name, its lookup key and its tag name.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetNextTime = "NextTime";
        public const string AssetNextActivity = "NextActivity";
        public const string AssetTimerDisableLive = "TimerDisableLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt NextTime => GetManagedAsset(AssetNextTime) as AssetInt;
        /// <summary>
        /// NextActivity is the only string asset. The `as` cast yields null if the registered
        /// asset's type does not match the getter.
        /// </summary>
        public AssetString NextActivity => GetManagedAsset(AssetNextActivity) as AssetString;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;

        public SmartCalendarStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // NextTime accepts the whole non-negative range of int, from 0 to 2147483647,
            // displayed in Epoch format.
            AddManagedAsset(new AssetInt(AssetNextTime, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.SmartCalendar.Status.NextTime));
            AddManagedAsset(new AssetString(AssetNextActivity, false, false, string.Empty, Localization.Keys.Function.SmartCalendar.Status.NextActivity));
            // The live disable timer uses the same 0 to 86399 second range as the TimerDisable
            // option.
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.SmartCalendar.Status.TimerDisableLive));
        }

        /// <summary>
        /// The header comes from the identifier and ParameterId.Value, and each property copies its
        /// asset's current value.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SmartCalendarStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                NextTime = NextTime.Value,
                NextActivity = NextActivity.Value,
                TimerDisableLive = TimerDisableLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // If "na" is absent from the content, NextActivity stays null and null is passed on as
            // live data. Any absent int key gives 0.
            SmartCalendarStatusJson st = JsonConvert.DeserializeObject<SmartCalendarStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            NextTime.UpdateLiveData(st.NextTime);
            NextActivity.UpdateLiveData(st.NextActivity);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
        }

        /// <summary>
        /// Returns one tag per asset, in the same order they are registered.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetNextTime, NextTime),
                new TagJsonInfo(AssetNextActivity, NextActivity),
                new TagJsonInfo(AssetTimerDisableLive, TimerDisableLive),
            };
        }

        // Bits of the status flags
        [System.Flags]
        public enum FlagsEnum
        {
            /// <summary>
            /// Each bit is a separate power of two, so bits can be combined. For example, Running |
            /// DisableTimer is 0x01 | 0x04 = 0x05.
            /// </summary>
            None = 0,
            Running = 0x01,
            Disable = 0x02,
            DisableTimer = 0x04,
        }
    }

    /// <summary>
    /// Json of SmartCalendarStatus: the controller's short keys.
    /// </summary>
    public class SmartCalendarStatusJson : JSonParameter
    {
        /// <summary>
        /// The header goes to the base class. The properties are set either by the object
        /// initializer or by deserialization.
        /// </summary>
        public SmartCalendarStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// "nt" carries the same integer that NextTime holds.
        /// </summary>
        [JsonProperty("nt")]
        public int NextTime { get; set; }

        // Chosen: no map names the next activity's text.
        [JsonProperty("na")]
        public string NextActivity { get; set; }

        /// <summary>
        /// "td" carries the live disable timer in seconds.
        /// </summary>
        [JsonProperty("td")]
        public int TimerDisableLive { get; set; }
    }
}
