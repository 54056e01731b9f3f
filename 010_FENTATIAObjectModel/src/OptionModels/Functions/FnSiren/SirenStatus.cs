/*
 * Mirrors the siren's live status as six integer assets and converts them to and from the
 * controller's compact JSON. The constructor registers each asset under a name constant, and the
 * getters look the asset up again by that same name. OnGetSerializedParameter copies the current
 * values into a SirenStatusJson. OnUpdateFromSerializedObject goes the other way and pushes a
 * received JSON into the assets as live data. OnGetTagInfo exposes the same six assets as tags,
 * each under its asset name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSiren
{
    /// <summary>
    /// Live, read-only status of the siren: state, flags and the running reset and siren timers.
    /// </summary>
    public class SirenStatus : FunctionOptionBase
    {
        /// <summary>
        /// The same constant is used to register each asset, to look it up and to name its tag, so
        /// the three always stay in step.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetResetTimerRunning = "ResetTimerRunning";
        public const string AssetSirenTimer1Running = "SirenTimer1Running";
        public const string AssetSirenTimer2Running = "SirenTimer2Running";
        public const string AssetSirenTimer3Running = "SirenTimer3Running";

        /// <summary>
        /// Each getter looks the asset up again on every call. The `as` cast returns null if the
        /// name was registered with a type other than AssetInt.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt ResetTimerRunning => GetManagedAsset(AssetResetTimerRunning) as AssetInt;
        public AssetInt SirenTimer1Running => GetManagedAsset(AssetSirenTimer1Running) as AssetInt;
        public AssetInt SirenTimer2Running => GetManagedAsset(AssetSirenTimer2Running) as AssetInt;
        public AssetInt SirenTimer3Running => GetManagedAsset(AssetSirenTimer3Running) as AssetInt;

        public SirenStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The running timers use the same 0 to 86399 second range and format as the timer
            // options in SirenOptionHelper.
            AddManagedAsset(new AssetInt(AssetResetTimerRunning, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Status.ResetTimerRunning));
            AddManagedAsset(new AssetInt(AssetSirenTimer1Running, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Status.SirenTimer1Running));
            AddManagedAsset(new AssetInt(AssetSirenTimer2Running, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Status.SirenTimer2Running));
            AddManagedAsset(new AssetInt(AssetSirenTimer3Running, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Status.SirenTimer3Running));
        }

        /// <summary>
        /// The identifier's system name and owner id and ParameterId.Value form the JSON header,
        /// and each property takes its asset's current value.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SirenStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                ResetTimerRunning = ResetTimerRunning.Value,
                SirenTimer1Running = SirenTimer1Running.Value,
                SirenTimer2Running = SirenTimer2Running.Value,
                SirenTimer3Running = SirenTimer3Running.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Any key missing from the content leaves the matching int property at 0, so that
            // asset is updated to 0.
            SirenStatusJson st = JsonConvert.DeserializeObject<SirenStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            ResetTimerRunning.UpdateLiveData(st.ResetTimerRunning);
            SirenTimer1Running.UpdateLiveData(st.SirenTimer1Running);
            SirenTimer2Running.UpdateLiveData(st.SirenTimer2Running);
            SirenTimer3Running.UpdateLiveData(st.SirenTimer3Running);
        }

        /// <summary>
        /// Returns one tag per asset, in the same order the constructor registers them.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetResetTimerRunning, ResetTimerRunning),
                new TagJsonInfo(AssetSirenTimer1Running, SirenTimer1Running),
                new TagJsonInfo(AssetSirenTimer2Running, SirenTimer2Running),
                new TagJsonInfo(AssetSirenTimer3Running, SirenTimer3Running),
            };
        }
    }

    /// <summary>
    /// Json of SirenStatus: the controller's short keys.
    /// </summary>
    public class SirenStatusJson : JSonParameter
    {
        /// <summary>
        /// The header values go to the base class. The status properties are filled in either by
        /// the serializer's object initializer or by JsonConvert during deserialization.
        /// </summary>
        public SirenStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// The timer values are in seconds, the same as the assets they come from and go to.
        /// </summary>
        [JsonProperty("tr")]
        public int ResetTimerRunning { get; set; }

        [JsonProperty("ts1")]
        public int SirenTimer1Running { get; set; }

        [JsonProperty("ts2")]
        public int SirenTimer2Running { get; set; }

        [JsonProperty("ts3")]
        public int SirenTimer3Running { get; set; }
    }
}
