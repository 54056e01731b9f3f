/*
 * Keeps a switch function's live status as four integer assets and converts it to and from
 * FnSwitchStatusJson. The constructor registers the assets under the Asset* names, the properties
 * read them back by those names, OnGetSerializedParameter snapshots their values for sending and
 * OnUpdateFromSerializedObject writes received values in as live data. OnGetTagInfo exposes all
 * four as tags, so the constant, property, constructor entry, both Json paths, the tag list and
 * the Json property must change together.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    /// <summary>
    /// Live, read-only status of the newer switch function (FnSwitchOptionHelper): state, flags and
    /// the remaining off and disable timers, under the gateways' register tags. SwitchStatus is the
    /// older generation's status, with its own assets and Json names.
    /// </summary>
    public class FnSwitchStatus : FunctionOptionBase
    {
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerOff = "TimerOff";
        public const string AssetTimerDisable = "TimerDisable";

        /// <summary>
        /// The as cast returns null if no AssetInt is registered under the name.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerOff => GetManagedAsset(AssetTimerOff) as AssetInt;
        public AssetInt TimerDisable => GetManagedAsset(AssetTimerDisable) as AssetInt;

        public FnSwitchStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Both timers accept up to 86399 s, 23 h 59 min 59 s, and show as engineering time.
            AddManagedAsset(new AssetInt(AssetTimerOff, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Switch.Parameters.TimerOff));
            AddManagedAsset(new AssetInt(AssetTimerDisable, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Switch.Parameters.DisableTimer));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new FnSwitchStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerOff = TimerOff.Value,
                TimerDisable = TimerDisable.Value,
            };
        }

        /// <summary>
        /// Missing keys deserialize to 0 and overwrite the asset with 0; there is no partial
        /// update.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            FnSwitchStatusJson st = JsonConvert.DeserializeObject<FnSwitchStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerOff.UpdateLiveData(st.TimerOff);
            TimerDisable.UpdateLiveData(st.TimerDisable);
        }

        /// <summary>
        /// Every asset is a tag here, named by the same constant that registered it.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerOff, TimerOff),
                new TagJsonInfo(AssetTimerDisable, TimerDisable),
            };
        }
    }

    /// <summary>
    /// Json of FnSwitchStatus: the register tags of the gateway maps.
    /// </summary>
    public class FnSwitchStatusJson : JSonParameter
    {
        /// <summary>
        /// Takes the identity values that OnGetSerializedParameter passes: system name, owner id
        /// and parameter id.
        /// </summary>
        public FnSwitchStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("to")]
        public int TimerOff { get; set; }

        /// <summary>
        /// td here is the disable timer, while the same key in SmsMailStatusJson carries the send
        /// delay.
        /// </summary>
        [JsonProperty("td")]
        public int TimerDisable { get; set; }
    }
}
