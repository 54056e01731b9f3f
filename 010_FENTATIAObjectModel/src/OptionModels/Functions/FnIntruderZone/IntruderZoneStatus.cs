/*
 * Mirrors the live state the controller reports for one intruder zone: state, flags, lamp and four
 * running timers, each held as an int asset. Incoming JSON is parsed into IntruderZoneStatusJson,
 * and each field is pushed into its asset through UpdateLiveData. OnGetSerializedParameter packs
 * the current values back into the same JSON shape. OnGetTagInfo lists every asset under its name
 * constant as a tag. The constructor, the properties, both JSON methods and the tag list must all
 * use the same seven names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone
{
    /// <summary>
    /// Live, read-only status of the intruder zone: state, flags, lamp and the running arming, disarming, siren and reset timers.
    /// </summary>
    public class IntruderZoneStatus : FunctionOptionBase
    {
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetLamp = "Lamp";
        public const string AssetTimerArmingLive = "TimerArmingLive";
        public const string AssetTimerDisarmingLive = "TimerDisarmingLive";
        public const string AssetTimerSirenLive = "TimerSirenLive";
        public const string AssetTimerResetLive = "TimerResetLive";

        /// <summary>
        /// Each property looks its asset up by name and casts it with as. A name not registered in
        /// the constructor, or an asset of another type, gives null, and the .Value and
        /// UpdateLiveData calls below then throw.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Lamp => GetManagedAsset(AssetLamp) as AssetInt;
        public AssetInt TimerArmingLive => GetManagedAsset(AssetTimerArmingLive) as AssetInt;
        public AssetInt TimerDisarmingLive => GetManagedAsset(AssetTimerDisarmingLive) as AssetInt;
        public AssetInt TimerSirenLive => GetManagedAsset(AssetTimerSirenLive) as AssetInt;
        public AssetInt TimerResetLive => GetManagedAsset(AssetTimerResetLive) as AssetInt;

        public IntruderZoneStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Both flags are false here, where the diagnostic and math action assets pass true.
            // State and Flags take minimum, maximum and default all 0, shown in hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Lamp is limited to 0 to 5 and shown as a plain int.
            AddManagedAsset(new AssetInt(AssetLamp, false, false, 0, 5, 0, FormatEnum.Int, "", Localization.Keys.Function.IntruderZone.Status.Lamp));
            // The live timers share the 0 to 86399 range and EngTimeSec format of the configured
            // timers in IntruderZoneOptionHelper, but start at 0.
            AddManagedAsset(new AssetInt(AssetTimerArmingLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.IntruderZone.Status.TimerArmingLive));
            AddManagedAsset(new AssetInt(AssetTimerDisarmingLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.IntruderZone.Status.TimerDisarmingLive));
            AddManagedAsset(new AssetInt(AssetTimerSirenLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.IntruderZone.Status.TimerSirenLive));
            AddManagedAsset(new AssetInt(AssetTimerResetLive, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.IntruderZone.Status.TimerResetLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new IntruderZoneStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Lamp = Lamp.Value,
                TimerArmingLive = TimerArmingLive.Value,
                TimerDisarmingLive = TimerDisarmingLive.Value,
                TimerSirenLive = TimerSirenLive.Value,
                TimerResetLive = TimerResetLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Every asset is refreshed on each update. A key missing from the content arrives as 0
            // and is pushed as 0.
            IntruderZoneStatusJson st = JsonConvert.DeserializeObject<IntruderZoneStatusJson>(info.SerializedContent);

            // UpdateLiveData is used here rather than the Value setter that the editable options
            // call, so controller readings reach the asset through a different call.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Lamp.UpdateLiveData(st.Lamp);
            TimerArmingLive.UpdateLiveData(st.TimerArmingLive);
            TimerDisarmingLive.UpdateLiveData(st.TimerDisarmingLive);
            TimerSirenLive.UpdateLiveData(st.TimerSirenLive);
            TimerResetLive.UpdateLiveData(st.TimerResetLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // The tags follow the constructor's order, and each one pairs a name constant with its
            // asset; an asset left out of this list is not exposed as a tag.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetLamp, Lamp),
                new TagJsonInfo(AssetTimerArmingLive, TimerArmingLive),
                new TagJsonInfo(AssetTimerDisarmingLive, TimerDisarmingLive),
                new TagJsonInfo(AssetTimerSirenLive, TimerSirenLive),
                new TagJsonInfo(AssetTimerResetLive, TimerResetLive),
            };
        }
    }

    /// <summary>
    /// Json of IntruderZoneStatus: the controller's short keys.
    /// </summary>
    public class IntruderZoneStatusJson : JSonParameter
    {
        public IntruderZoneStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// s and f are also the state and flags keys in MathStatusJson. Keys only have to be unique
        /// within one JSON type.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("l")]
        public int Lamp { get; set; }

        /// <summary>
        /// ta, td, ts and tr carry the arming, disarming, siren and reset countdowns as ints.
        /// </summary>
        [JsonProperty("ta")]
        public int TimerArmingLive { get; set; }

        [JsonProperty("td")]
        public int TimerDisarmingLive { get; set; }

        [JsonProperty("ts")]
        public int TimerSirenLive { get; set; }

        [JsonProperty("tr")]
        public int TimerResetLive { get; set; }
    }
}
