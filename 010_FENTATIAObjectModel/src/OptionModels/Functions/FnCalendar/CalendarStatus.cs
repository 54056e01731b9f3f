/*
 * Keeps five live calendar values as managed assets, refreshed from a controller JSON message and
 * turned back into one on request. The constructor registers each asset under a name constant, and
 * each typed property fetches its asset back by that name with an as cast. That means a property
 * returns null if the name or asset type it was registered with is changed.
 * OnUpdateFromSerializedObject pushes parsed fields into the assets with UpdateLiveData.
 * OnGetSerializedParameter copies the current values out, and OnGetTagInfo lists the assets
 * exposed as tags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar
{
    /// <summary>
    /// Live, read-only status of the calendar: state, flags, the time and text of the next activity
    /// and the running disable timer, read from the controller's CalendarStatusJson.
    /// </summary>
    public class CalendarStatus : FunctionOptionBase
    {
        /// <summary>
        /// Asset names are used in three places: the constructor registers under them, the
        /// properties look up by them and OnGetTagInfo uses them as tag names. Renaming one changes
        /// all three.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetNextTime = "NextTime";
        public const string AssetNextActivity = "NextActivity";
        public const string AssetTimerDisable = "TimerDisable";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt NextTime => GetManagedAsset(AssetNextTime) as AssetInt;
        public AssetString NextActivity => GetManagedAsset(AssetNextActivity) as AssetString;
        public AssetInt TimerDisable => GetManagedAsset(AssetTimerDisable) as AssetInt;

        public CalendarStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // NextTime is shown in Epoch format and spans every non-negative int value.
            AddManagedAsset(new AssetInt(AssetNextTime, false, false, 0, int.MaxValue, 0, FormatEnum.Epoch, "", Localization.Keys.Function.SmartCalendar.Status.NextTime));
            AddManagedAsset(new AssetString(AssetNextActivity, false, false, string.Empty, Localization.Keys.Function.SmartCalendar.Status.NextActivity));
            // TimerDisable holds seconds from 0 to 86399, one second short of a day.
            AddManagedAsset(new AssetInt(AssetTimerDisable, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.SmartCalendar.Status.TimerDisableLive));
        }

        /// <summary>
        /// Builds the outgoing parameter from the assets' current values, stamped with this
        /// option's system name, owner id and parameter id.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new CalendarStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                NextTime = NextTime.Value,
                NextActivity = NextActivity.Value,
                TimerDisable = TimerDisable.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // If the content is the JSON literal null, st comes back null and the first
            // UpdateLiveData call throws NullReferenceException.
            CalendarStatusJson st = JsonConvert.DeserializeObject<CalendarStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            NextTime.UpdateLiveData(st.NextTime);
            NextActivity.UpdateLiveData(st.NextActivity);
            TimerDisable.UpdateLiveData(st.TimerDisable);
        }

        /// <summary>
        /// Tag names are the bare asset constants and customDesc is not used. NextActivity gets no
        /// tag, so only the four int assets are exposed this way, though all five are serialized.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetNextTime, NextTime),
                new TagJsonInfo(AssetTimerDisable, TimerDisable),
            };
        }
    }
}
