using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using NLog;

using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;

using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels;
using DCTOutputMSEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.DctOutputMultistateEnum;
using DCTOutputMSHelper = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.DctOutputMultistateOptionHelper;
using HelperRTC = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// The Function Datapoint Output With Multistate Perepheral
    /// </summary>
    public class FnDctOutputMultistate : FnBase
    {
        #region Private Properties
        private Function _function;

        /// <summary>
        /// Stays null until StoreDynamicSettings or OnGetDynamicSettings first creates it. After
        /// that, the same instance is kept for the life of the object.
        /// </summary>
        private FENTATIA.Model.Core.Functions.v2.DynamicSettings.DynamicSettingsDctOutputMultistate _DynamicSettings;
        #endregion

        #region Construtors
        /// <summary>
        /// Initializes a new instance of the <see cref="FnDctOutputMultistate"/> class.
        /// </summary>
        /// <param name="fun">Source function.</param>
        /// <param name="id"> UId of  function to create</param>
        public FnDctOutputMultistate(IFunction fun = default(IFunction), int? id = default(int?)) :base(fun, id)
         {
         }
        #endregion
        #region Public functions features

        public override IFunction RawFunction
        {
            get { return _function; }
            // The "as" cast leaves _function null if the value is any IFunction other than
            // Function. The signal and option getters would then fail.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// _function must be assigned first, because RawFunction simply returns it and every
        /// FunHelper call below works through RawFunction.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            // Create the features
            _function = Function.GetInstance("FxDctOutputMultistate", id, false);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnDctOutputMultistate);
            // Signal creation order matters: the getters below read the signals by position keys
            // "000" to "003" in this same order.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputMultistateState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputMultistateValue);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputMultistateErrorWrite);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputMultistateCustom1);

            // Options are registered last and keyed by the function's UId. Every option property
            // in this class looks them up by that UId, so the properties return nothing useful
            // until this call has run.
            DCTOutputMSHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Throws if the "Icon" option is missing or is not a FunctionOptionString, because the
            // property lookup then yields null.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // The text comes from the option's current value, not from reading SigState directly.
            return DCTOutputMSEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return DCTOutputMSEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // The second argument is passed as null, so only the incoming action drives the
            // result.
            return ActionHelper.GetActionMultistate(act, null);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // The first argument is always 0 here. The text depends only on the action passed in.
            return DCTOutputMSEnum.GetActionString(0, act);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives a default ActionMultistate instead of an error. Otherwise the
            // whole JSON text is deserialized, and members it does not name keep their defaults.
            return jo == null ? new ActionMultistate() : JsonConvert.DeserializeObject<ActionMultistate>(jo.ToString());
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // The command constant ties calendar updates to this function type's property command.
            // A different constant would route the calendar to another kind of function.
            HelperRTC.UpdaleLocalCalendar(RtcLocal, json, HelperRTC.CmdEnum.ING_DCT_OUTPUT_MS_PROPERTIES);
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return DCTOutputMSEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return DCTOutputMSEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return DCTOutputMSEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return DCTOutputMSEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return DCTOutputMSEnum.GetDefaultLinkFeedbacks();
        }
        #region Get Signals

        /// <summary>
        /// Gets the Signal state.
        /// </summary>
        public ISignal SigState
        {
            // The keys "000" to "003" are read as State, Value, ErrorWrite and Custom1. Keep them
            // in step with the order the signals are created in OnSetupFunction, or these getters
            // will return the wrong signal.
            get { return RawFunction.SignalList["000"]; }
        }

        /// <summary>
        /// Gets the Signal Value.
        /// </summary>
        public ISignal SigValue
        {
            get { return RawFunction.SignalList["001"]; }
        }

        /// <summary>
        /// Gets the Signal ErrorWrite.
        /// </summary>
        public ISignal SigErrorWrite
        {
            get { return RawFunction.SignalList["002"]; }
        }

        /// <summary>
        /// Gets the Signal Custom1.
        /// </summary>
        public ISignal SigCustom1
        {
            get { return RawFunction.SignalList["003"]; }
        }
        /// <summary>
        /// Stores the dynamic settings.
        /// </summary>
        /// <param name="cf">The cf.</param>
        /// <param name="labels">The labels.</param>
        public void StoreDynamicSettings(int cf, IDictionary<int, string> labels)
        {
            // Reuses any existing instance, so a settings object already handed out by
            // OnGetDynamicSettings sees these new values.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsDctOutputMultistate();
            }

            _DynamicSettings.ConfigFlags = cf;
            // The dictionary is stored by reference and not copied. Later changes made by the
            // caller to labels show up here.
            _DynamicSettings.Labels = labels;
        }

        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            // The settings are built only once. After this, later changes to Settings.Flags or
            // Settings.Labels are not reflected until _DynamicSettings is replaced. If
            // StoreDynamicSettings ran first, this branch is skipped and Settings is never read.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsDctOutputMultistate();
                _DynamicSettings.ConfigFlags = Settings.Flags.Value;
                // The labels are copied into a new dictionary, so edits to the returned settings
                // do not alter Settings.Labels. Dictionary.Add throws if Labels.Items yields the
                // same key twice.
                _DynamicSettings.Labels = new Dictionary<int, string>();
                foreach (var lab in Settings.Labels.Items)
                {
                    _DynamicSettings.Labels.Add(lab.Key, lab.Value);
                }
            }

            return _DynamicSettings;
        }

        #endregion

        #region Get Options
        /// <summary>
        /// Retrieve an instance class DctOutputMultistateStatus from Function features
        /// </summary>
        public DctOutputMultistateStatus Status => OptionManager.Instance.Get(RawFunction.UId,
                "Status") as
                DctOutputMultistateStatus;

        /// <summary>
        /// Retrieve an instance class ActionDctOutputMultistate from Function features
        /// </summary>
        public ActionDctOutputMultistate Action => OptionManager.Instance.Get(RawFunction.UId,
                "Action") as
                ActionDctOutputMultistate;

        /// <summary>
        /// Retrieve an instance class FunctionOptionInt from Function features
        /// </summary>
        public  FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId,
                "Printf") as
                FunctionOptionInt;  

        /// <summary>
        /// Retrieve the instance class FunctionOptionString from Function features
        /// </summary>
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId,
                "Icon") as
                FunctionOptionString;


        /// <summary>
        /// Retrieve the instance class FunctionOptionString from Function features
        /// </summary>
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId,
                "UserNote")
                    as FunctionOptionString;

        /// <summary>
        /// Retrieve the instance class DctOutputMultistateSettings from Function features
        /// </summary>
        public DctOutputMultistateSettings Settings => OptionManager.Instance.Get(RawFunction.UId,
                "Settings") as
                DctOutputMultistateSettings;

        /// <summary>
        /// Retrieve the instance class FunctionOptionInt from Function features
        /// </summary>
        public FunctionOptionInt TimerDisable => OptionManager.Instance.Get(RawFunction.UId,
                "TimerDisable") as
                FunctionOptionInt;

        /// <summary>
        /// Retrieve the instance class FunctionOptionInt from Function features
        /// </summary>
        public FunctionOptionInt TimerRefresh => OptionManager.Instance.Get(RawFunction.UId,
                "TimerRefresh") as
                FunctionOptionInt;

        /// <summary>
        /// Retrieve the instance class FunctionOptionInt from Function features
        /// </summary>
        public FunctionOptionInt TimerWaitForWrite => OptionManager.Instance.Get(RawFunction.UId,
                "TimerWaitForWrite") as
                FunctionOptionInt;

        /// <summary>
        /// Retrieve the instance class FunctionOptionInt from Function features
        /// </summary>
        public FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId,
                "CustomOptions") as
                FunctionOptionInt;

        /// <summary>
        /// Retrieves the instance of class RtcActivities from Function feature.
        /// </summary>
        /// <value>
        /// The RTC local.
        /// </value>
        public RtcActivities RtcLocal => OptionManager.Instance.Get(RawFunction.UId,
                "RtcLocal") as
                RtcActivities;

        /// <summary>
        /// Retrieves the instance of class LocalGroupOptions from Function feature.
        /// </summary>
        /// <value>
        /// The Inputs LocalGroup.
        /// </value>
        public LocalGroupOptions LocalInputs => OptionManager.Instance.Get(RawFunction.UId,
                "LocalInputs") as
                LocalGroupOptions;

        /// <summary>
        /// Retrieves the instance of class LocalGroupOptions from Function feature.
        /// </summary>
        /// <value>
        /// The Commands LocalGroup.
        /// </value>
        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId,
                "LocalCommands") as
                LocalGroupOptions;

        /// <summary>
        /// Retrieves the instance of class LocalGroupOptions from Function feature.
        /// </summary>
        /// <value>
        /// The Outputs LocalGroup.
        /// </value>
        public LocalGroupOptions LocalOutputs => OptionManager.Instance.Get(RawFunction.UId,
                "LocalOutputs") as
                LocalGroupOptions;

        /// <summary>
        /// Retrieves the instance of class LocalGroupOptions from Function feature.
        /// </summary>
        /// <value>
        /// The Feedback LocalGroup.
        /// </value>
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId,
                "LocalFeedbacks"
                ) as LocalGroupOptions;

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // The order here (inputs, commands, outputs, feedbacks) is the order the base class
            // receives. Any group whose option is missing appears as a null entry.
            return new List<LocalGroupOptions>()
            {
                LocalInputs, LocalCommands, LocalOutputs, LocalFeedbacks
            };
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached only to the read-only Status entry below.
            IList<Note.NoteEnum> l1 = new List<Note.NoteEnum>();
            l1.Add(Note.NoteEnum.FxDctOutputMultistateState);
            l1.Add(Note.NoteEnum.FxDctOutputMultistateFlags);
            // Only these six options are exposed. Printf, Icon, UserNote, Settings and
            // CustomOptions are left out, so they cannot be read or written through this list.
            // Status is read-only, Action takes commands, the three timers can be written, and
            // RtcLocal is handled as a calendar.
            return new List<ApiElements>()
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", l1),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxDctOutputMultistateAction, "", null),
                new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(TimerRefresh, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(TimerWaitForWrite, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar, Note.NoteEnum.None, "", null),
            };
        }
        #endregion
        #endregion

    }
}
