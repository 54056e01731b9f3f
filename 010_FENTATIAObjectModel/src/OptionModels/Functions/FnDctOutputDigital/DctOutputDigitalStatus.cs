/*
 * Keeps the digital output's live status as eight integer assets and reads and writes it through
 * DctOutputDigitalStatusJson. That Json type inherits the multistate status Json and adds only the
 * input value, so the other seven properties set here come from the base and keep its keys.
 * Incoming content is parsed and each asset is fed through UpdateLiveData, and serialization
 * copies the current values back out. OnGetTagInfo lists the assets by name for tagging. Force,
 * disable, output and input are 0 or 1 here, rather than the analog output's doubles.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using StatusKeys = FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital
{
    /// <summary>
    /// Live status of the digital output: the multistate output's status plus the value read at
    /// the input. Read-only, read from the controller with the same short keys.
    /// </summary>
    public class DctOutputDigitalStatus : FunctionOptionBase
    {
        /// <summary>
        /// These are the same asset names as the analog status, so tags and lookups use identical
        /// strings for both output kinds.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValueForce = "ValueForce";
        public const string AssetValueDisable = "ValueDisable";
        public const string AssetValueOutput = "ValueOutput";
        public const string AssetValueInput = "ValueInput";
        public const string AssetTimerDisableLive = "TimerDisableLive";
        public const string AssetTimerRefreshLive = "TimerRefreshLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt ValueForce => GetManagedAsset(AssetValueForce) as AssetInt;
        public AssetInt ValueDisable => GetManagedAsset(AssetValueDisable) as AssetInt;
        public AssetInt ValueOutput => GetManagedAsset(AssetValueOutput) as AssetInt;
        public AssetInt ValueInput => GetManagedAsset(AssetValueInput) as AssetInt;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;
        public AssetInt TimerRefreshLive => GetManagedAsset(AssetTimerRefreshLive) as AssetInt;

        public DctOutputDigitalStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags allow only 0, as in the analog status; the two differ only in
            // display format.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The force, disable and output values are limited to 0 or 1 and take their labels
            // from the multistate output's status keys through the StatusKeys alias.
            AddManagedAsset(new AssetInt(AssetValueForce, false, false, 0, 1, 0, FormatEnum.NoFormat, "", StatusKeys.ValueForce));
            AddManagedAsset(new AssetInt(AssetValueDisable, false, false, 0, 1, 0, FormatEnum.NoFormat, "", StatusKeys.ValueDisable));
            AddManagedAsset(new AssetInt(AssetValueOutput, false, false, 0, 1, 0, FormatEnum.NoFormat, "", StatusKeys.ValueOutput));
            AddManagedAsset(new AssetInt(AssetValueInput, false, false, 0, 1, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.DctOutputDigital.Parameters.DefaultInput));
            // 24 * 3600 - 1 evaluates to 86399 seconds, one second short of a day, which is the
            // literal the analog status uses.
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerDisableLive));
            AddManagedAsset(new AssetInt(AssetTimerRefreshLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerRefreshLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new DctOutputDigitalStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                ValueForce = ValueForce.Value,
                ValueDisable = ValueDisable.Value,
                ValueOutput = ValueOutput.Value,
                ValueInput = ValueInput.Value,
                TimerDisableLive = TimerDisableLive.Value,
                TimerRefreshLive = TimerRefreshLive.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Absent keys, including "vi" in a message that only has the multistate fields,
            // deserialize to 0 and are passed to UpdateLiveData as 0.
            DctOutputDigitalStatusJson st = JsonConvert.DeserializeObject<DctOutputDigitalStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            ValueForce.UpdateLiveData(st.ValueForce);
            ValueDisable.UpdateLiveData(st.ValueDisable);
            ValueOutput.UpdateLiveData(st.ValueOutput);
            ValueInput.UpdateLiveData(st.ValueInput);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
            TimerRefreshLive.UpdateLiveData(st.TimerRefreshLive);
        }

        /// <summary>
        /// The tag list puts output and input before force and disable, an order that differs from
        /// the constructor; customDesc is not used.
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
                new TagJsonInfo(AssetTimerRefreshLive, TimerRefreshLive)
            };
        }
    }

    /// <summary>
    /// The multistate output's status Json plus the input value ("vi").
    /// </summary>
    public class DctOutputDigitalStatusJson : DctOutputMultistateStatusJson
    {
        /// <summary>
        /// The identity arguments pass straight through to the multistate base.
        /// </summary>
        public DctOutputDigitalStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// This is the only key this type adds; all the others are inherited.
        /// </summary>
        [JsonProperty("vi")]
        public int ValueInput { get; set; }
    }
}
