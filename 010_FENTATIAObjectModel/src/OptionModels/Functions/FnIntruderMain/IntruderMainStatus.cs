/*
 * Carries the intruder main function's live status as three managed assets: the state word, the
 * flag word and the reset timer's running value. These are exchanged with the controller as JSON
 * keyed s, f and tr. Incoming content goes through IntruderMainStatusJson into UpdateLiveData, and
 * outgoing content and the tag list are built from the current asset values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain
{
    /// <summary>
    /// Live, read-only status of the intruder alarm's main function: state, flags and the running reset timer.
    /// </summary>
    public class IntruderMainStatus : FunctionOptionBase
    {
        /// <summary>
        /// The same names serve for registration, lookup and tag naming.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerResetLive = "TimerResetLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerResetLive => GetManagedAsset(AssetTimerResetLive) as AssetInt;

        public IntruderMainStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are shown in hex, while TimerResetLive uses the same 0 to 86399
            // EngTimeSec setup as the TimerReset option created in IntruderMainOptionHelper.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetTimerResetLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.IntruderMain.Status.TimerResetLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Identity comes from the option itself; the three values are the assets' current
            // ones.
            return new IntruderMainStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerResetLive = TimerResetLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A missing key leaves its property at 0, and that 0 is then pushed as live data.
            IntruderMainStatusJson st = JsonConvert.DeserializeObject<IntruderMainStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerResetLive.UpdateLiveData(st.TimerResetLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tags come in registration order under the asset names.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerResetLive, TimerResetLive),
            };
        }
    }

    /// <summary>
    /// Json of IntruderMainStatus: the controller's short keys.
    /// </summary>
    public class IntruderMainStatusJson : JSonParameter
    {
        public IntruderMainStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// The timer value under tr is written to the asset without any conversion.
        /// </summary>
        [JsonProperty("tr")]
        public int TimerResetLive { get; set; }
    }
}
