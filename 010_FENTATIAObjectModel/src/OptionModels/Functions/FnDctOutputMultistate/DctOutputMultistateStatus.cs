/*
 * Holds the live status of one multistate output function as seven integer assets: state code,
 * flag bits, the force, disable and output values, and two countdown timers. The constructor
 * registers them by name. Serialization copies their current values into a
 * DctOutputMultistateStatusJson, and the reverse path parses incoming JSON and pushes each field
 * into its asset as live data. OnGetTagInfo lists the seven assets, each with a tag name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Function;
using static FENTATIA.Localization.Keys.Function.DctOutputMultistate;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public class DctOutputMultistateStatus : FunctionOptionBase
    {
        #region Constants

        /// <summary>
        /// The properties and OnGetTagInfo look assets up by these strings.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValueForce = "ValueForce";
        public const string AssetValueDisable = "ValueDisable";
        public const string AssetValueOutput = "ValueOutput";
        public const string AssetValueInput = "ValueInput";
        public const string AssetTimerDisableLive = "TimerDisableLive";
        public const string AssetTimerRefreshLive = "TimerRefreshLive";

        #endregion

        #region Public properties 
        /// <summary>
        /// Lookup by name with 'as', so a missing asset gives null and any following .Value access
        /// throws a NullReferenceException.
        /// </summary>
        public AssetInt State { get { return GetManagedAsset(AssetState) as AssetInt; } }
        public AssetInt Flags { get { return GetManagedAsset(AssetFlags) as AssetInt; } }
        public AssetInt ValueForce { get { return GetManagedAsset(AssetValueForce) as AssetInt; } }
        public AssetInt ValueDisable { get { return GetManagedAsset(AssetValueDisable) as AssetInt; } }
        public AssetInt ValueOutput { get { return GetManagedAsset(AssetValueOutput) as AssetInt; } }
        public AssetInt TimerDisableLive { get { return GetManagedAsset(AssetTimerDisableLive) as AssetInt; } }
        public AssetInt TimerRefreshLive { get { return GetManagedAsset(AssetTimerRefreshLive) as AssetInt; } }
        #endregion

        #region Constructor/destructor

        /// <summary>
        /// Every status asset passes false, false after the name, unlike the settings assets, which
        /// pass true, true.
        /// </summary>
        public DctOutputMultistateStatus(int id, int ownerId, string systemName, ILocalizationKey locKey) 
                : base(id, ownerId, systemName, locKey)
        {
            AssetInt asfa = new AssetInt(
                                AssetState,
                                false,
                                false,
                                0, 0, 0,
                                FormatEnum.NoFormat,
                                "",
                                Localization.Keys.Function.Generic.Parameters.State);
            // Flags and the three value assets use hexadecimal display, so their bit patterns are
            // shown in hex.
            AssetInt afa = new AssetInt(
                                AssetFlags,
                                false,
                                false,
                                0, 0, 0,
                                FormatEnum.Hexadecimal,
                                "",
                                Localization.Keys.Function.Generic.Parameters.Flags);
            AssetInt afvf = new AssetInt(
                               AssetValueForce,
                               false,
                               false,
                               0, 0, 0,
                               FormatEnum.Hexadecimal,
                               "",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status.ValueForce);
            AssetInt afvd = new AssetInt(
                               AssetValueDisable,
                               false,
                               false,
                               0, 0, 0,
                               FormatEnum.Hexadecimal,
                               "",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status.ValueDisable);
            AssetInt afvo = new AssetInt(
                               AssetValueOutput,
                               false,
                               false,
                               0, 0, 0,
                               FormatEnum.Hexadecimal,
                               "",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status.ValueOutput);
            // The live timers accept 0 to 24 * 3600 - 1 = 86399 seconds, the same span as the
            // TimerDisable and TimerRefresh options, and display with the "EngTimeSec" engineering
            // unit.
            AssetInt aftd = new AssetInt(
                               AssetTimerDisableLive,
                               false,
                               false,
                               0, 24 * 3600 - 1,
                               0,
                               FormatEnum.Engineering,
                               "EngTimeSec",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status.TimerDisableLive);
            AssetInt aftr = new AssetInt(
                               AssetTimerRefreshLive,
                               false,
                               false,
                               0, 24 * 3600 - 1,
                               0,
                               FormatEnum.Engineering,
                               "EngTimeSec",
                               FENTATIA.Localization.Keys.Function.DctOutputMultistate.Status.TimerRefreshLive);
            AddManagedAsset(asfa);
            AddManagedAsset(afa);
            AddManagedAsset(afvf);
            AddManagedAsset(afvd);
            AddManagedAsset(afvo);
            AddManagedAsset(aftd);
            AddManagedAsset(aftr);
        }

        #endregion

        #region Protected methods

        protected override void OnInit()
        {

        }

        /// <summary>
        /// Reads every asset's Value, so all seven must be registered before this runs.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new DctOutputMultistateStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                ValueForce = ValueForce.Value,
                ValueDisable = ValueDisable.Value,
                ValueOutput = ValueOutput.Value,
                TimerDisableLive = TimerDisableLive.Value,
                TimerRefreshLive = TimerRefreshLive.Value,
            };
        }

        /// <summary>
        /// Parses info.SerializedContent into the JSON type and passes each field to
        /// UpdateLiveData. An int absent from the JSON keeps its default of 0 and is pushed as 0.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            DctOutputMultistateStatusJson theObject = JsonConvert.DeserializeObject<DctOutputMultistateStatusJson>(info.SerializedContent);

            State.UpdateLiveData(theObject.State);
            Flags.UpdateLiveData(theObject.Flags);
            ValueForce.UpdateLiveData(theObject.ValueForce);
            ValueDisable.UpdateLiveData(theObject.ValueDisable);
            ValueOutput.UpdateLiveData(theObject.ValueOutput);
            TimerDisableLive.UpdateLiveData(theObject.TimerDisableLive);
            TimerRefreshLive.UpdateLiveData(theObject.TimerRefreshLive);
        }

        /// <summary>
        /// customDesc is not used; the list has one entry per registered asset, each paired with a
        /// tag name.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            List<TagJsonInfo> res = new List<TagJsonInfo>();
            res.Add(new TagJsonInfo(AssetState, State));
            res.Add(new TagJsonInfo(AssetFlags, Flags));
            res.Add(new TagJsonInfo(AssetValueOutput, ValueOutput));
            res.Add(new TagJsonInfo(AssetValueInput, ValueForce));
            res.Add(new TagJsonInfo(AssetValueDisable, ValueDisable));
            res.Add(new TagJsonInfo(AssetTimerDisableLive, TimerDisableLive));
            res.Add(new TagJsonInfo(AssetTimerRefreshLive, TimerRefreshLive));

            return res;
        }

        #endregion
    }
}
