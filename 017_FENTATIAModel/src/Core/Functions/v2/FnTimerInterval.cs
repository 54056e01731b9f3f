/*
 * Wraps a timer-interval function for the model: setup obtains the underlying Function named
 * "FxTimerInterval", creates its properties, three signals and its specific options, and every
 * option getter then reads back from the shared OptionManager singleton by the function's UId and
 * a fixed key. State and action text, state and action maps and default links all come from static
 * TimerIntervalEnum helpers, so the class itself holds little logic. The option and signal getters
 * depend on OnSetupFunction having assigned _function first, because each dereferences
 * RawFunction.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using NLog;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.Model.WebApi.Note;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Keeps only the Function reference; every signal and option is fetched anew on each property
    /// access.
    /// </summary>
    public class FnTimerInterval : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, typed as the concrete Function so it can take the result
        /// of Function.GetInstance directly.
        /// </summary>
        private Function _function;

        #region Constructor
        public FnTimerInterval(IFunction fun = null, int? id = null) : base(fun, id) { }
        #endregion

        #region override protected functions
        public override IFunction RawFunction
        {
            get { return _function; }
            // The as cast leaves null stored when the value is an IFunction that is not a
            // Function.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// _function must be set before the calls below, which all go through RawFunction;
        /// SetupOptions registers the options under RawFunction.UId, which is the key every option
        /// getter here later passes to OptionManager.Instance.Get.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxTimerInterval", id);
            // Create function normal option   
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnTimerInterval);

            // create signal
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerIntervalMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerIntervalState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerIntervalCustom1);

            // create function specific option
            FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Returns the path held in the content of the Icon option.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Maps the current value of the Status option's State to display text through
            // TimerIntervalEnum; OnGetListState gives the complete map.
            return TimerIntervalEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return TimerIntervalEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Normalises the action via ActionHelper.GetCommandInt, consistent with the ActionInt
            // values built by OnGetActionFromJsonObject.
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return TimerIntervalEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return TimerIntervalEnum.GetMapAction();
        }

        /// <summary>
        /// Default links and feedbacks are defined in TimerIntervalEnum, so changes to them belong
        /// there.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return TimerIntervalEnum.GeDefaultLinkCommandPush();
        }
        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return TimerIntervalEnum.GeDefaultLinkCommandSwitch();
        }
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return TimerIntervalEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return TimerIntervalEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return TimerIntervalEnum.GetDefaultLinkFeedbacks();
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // With no JSON, a default ActionInt is returned rather than null.
            if (jo == null)
            {
                return new ActionInt();
            }
            else
            {
                // Round-trips the JObject through its string form into ActionInt; by Newtonsoft
                // defaults, unknown JSON members are ignored.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
            }
        }
        #endregion

        #region public properties
        #region signals
        /// <summary>
        /// Each signal getter indexes SignalList with a fixed string key on every call.
        /// </summary>
        public ISignal SigMain
        {
            get { return RawFunction.SignalList["000"]; }
        }
        public ISignal SigState
        {
            get { return RawFunction.SignalList["001"]; }
        }
        public ISignal SigCustom1
        {
            get { return RawFunction.SignalList["002"]; }
        }
        #endregion

        #region options

        /// <summary>
        /// Option getters query the OptionManager singleton with this function's UId and a key; the
        /// as cast gives null if the stored entry has another type.
        /// </summary>
        public TimerIntervalStatus Status
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as TimerIntervalStatus; }
        }
        #region action options
        public FunctionOptionInt Action
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt; }
        }
        public FunctionOptionInt Printf
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; }
        }

        #endregion
        #region Normal Options
        public FunctionOptionString Icon
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; }
        }
        public FunctionOptionString UserNote
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; }
        }
        /// <summary>
        /// The single writable interval value, unlike the separate on and off delays of the delay
        /// function.
        /// </summary>
        public FunctionOptionInt TimerInterval
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerInterval") as FunctionOptionInt; }
        }
        public FunctionOptionInt CustomOptions
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt; }
        }
        #endregion

        #region link options
        public LocalGroupOptions LocalCommands
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalOutputs
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalFeedbacks
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Returns a new list each call with the local link groups in the order commands, outputs,
        /// feedbacks.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            var locals = new List<LocalGroupOptions>() {
                LocalCommands, LocalOutputs, LocalFeedbacks
            };
            return locals;
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // Exposes Status read-only with its name and value notes, Action as an action with its
            // own note, and the interval as writable; Printf, Icon, UserNote, CustomOptions and
            // the link groups are left out of the API list.
            IList<FENTATIA.Model.WebApi.Note.Note.NoteEnum> feedbackNameValue = new List<FENTATIA.Model.WebApi.Note.Note.NoteEnum>();
            feedbackNameValue.Add(FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerIntervalState); //Name
            feedbackNameValue.Add(FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerIntervalFlag); //Value
            List<ApiElements> list = new List<ApiElements>();
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, FENTATIA.Model.WebApi.Note.Note.NoteEnum.None, string.Empty, feedbackNameValue));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerIntervalAction, string.Empty, null));
            list.Add(new ApiElements(TimerInterval, ApiElements.ApiTypeEnum.Write, FENTATIA.Model.WebApi.Note.Note.NoteEnum.None, string.Empty, null));
            return list;
        }
    }
}
