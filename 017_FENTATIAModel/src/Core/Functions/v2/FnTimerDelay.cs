/*
 * Wraps a timer-interval function for the model: setup obtains the underlying Function named
 * "FxTimerDelay", creates its properties, three signals and its specific options, and every option
 * getter then reads back from the shared OptionManager singleton by the function's UId and a fixed
 * key. Most overrides hand off to static TimerDelayEnum helpers for state and action text, state
 * and action maps and default links, so the class itself holds little logic. The option and signal
 * getters depend on OnSetupFunction having assigned _function first, since each dereferences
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.Model.WebApi.Note;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Holds only the Function reference; options and signals are fetched again on every property
    /// access rather than cached in fields.
    /// </summary>
    public class FnTimerDelay : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, typed as the concrete Function so the result of
        /// Function.GetInstance can be assigned to it directly.
        /// </summary>
        private Function _function;

        #region Constructor
        public FnTimerDelay(IFunction fun = null, int? id = null) : base(fun, id) { }
        #endregion

        #region override protected functions
        public override IFunction RawFunction
        {
            get { return _function; }
            // The as cast stores null when given an IFunction that is not a Function, and later
            // reads through RawFunction would then see null.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// Order matters: _function is assigned first because the property, signal and option calls
        /// below all go through RawFunction, and SetupOptions registers the options under
        /// RawFunction.UId, the same key every option getter in this class later passes to
        /// OptionManager.Instance.Get.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxTimerDelay", id);
            // Create function normal option   
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnTimerDelay);

            // create signal
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerDelayMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerDelayState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerDelayCustom1);

            // create function specific option
            FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay.TimerDelayOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Returns the path held in the content of the Icon option.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Turns the current value of the Status option's State into display text via
            // TimerDelayEnum; OnGetListState supplies the full state map.
            return TimerDelayEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return TimerDelayEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Normalises the incoming action through ActionHelper.GetCommandInt, in line with the
            // integer actions that OnGetActionFromJsonObject produces.
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return TimerDelayEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return TimerDelayEnum.GetMapAction();
        }

        /// <summary>
        /// The default links and the feedback list all come from TimerDelayEnum, so new defaults
        /// for this function type are set there rather than here.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return TimerDelayEnum.GeDefaultLinkCommandPush();
        }
        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return TimerDelayEnum.GeDefaultLinkCommandSwitch();
        }
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return TimerDelayEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return TimerDelayEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return TimerDelayEnum.GetDefaultLinkFeedbacks();
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null JSON object yields a fresh ActionInt instead of null, so callers always get
            // an action back.
            if (jo == null)
            {
                return new ActionInt();
            }
            else
            {
                // Serialises the JObject to text and deserialises it as ActionInt; under default
                // Newtonsoft settings, JSON members that ActionInt lacks are ignored.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
            }
        }
        #endregion

        #region public properties
        #region signals
        /// <summary>
        /// Signals are looked up in SignalList by fixed string keys on each access.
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
        /// Each option getter asks the OptionManager singleton for the entry under this function's
        /// UId and the given key; the as cast yields null if that entry has a different type.
        /// </summary>
        public TimerDelayStatus Status
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as TimerDelayStatus; }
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
        public FunctionOptionInt TimerDelayOn
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerDelayOn") as FunctionOptionInt; }
        }
        public FunctionOptionInt TimerDelayOff
        {
            get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerDelayOff") as FunctionOptionInt; }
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
        /// Builds a new list on each call holding the three local link groups in the order
        /// commands, outputs, feedbacks.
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
            // Lists the options exposed through the web API: Status as read-only with its name and
            // value notes, Action as an action tagged with its own note, and both delay values as
            // writable; Printf, Icon, UserNote, CustomOptions and the link groups are not listed.
            IList<FENTATIA.Model.WebApi.Note.Note.NoteEnum> feedbackNameValue = new List<FENTATIA.Model.WebApi.Note.Note.NoteEnum>();
            feedbackNameValue.Add(FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerDelayState); //Name
            feedbackNameValue.Add(FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerDelayFlag); //Value
            List<ApiElements> list = new List<ApiElements>();
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, FENTATIA.Model.WebApi.Note.Note.NoteEnum.None, string.Empty, feedbackNameValue));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, FENTATIA.Model.WebApi.Note.Note.NoteEnum.FxTimerDelayAction, string.Empty, null));
            list.Add(new ApiElements(TimerDelayOn, ApiElements.ApiTypeEnum.Write, FENTATIA.Model.WebApi.Note.Note.NoteEnum.None, string.Empty, null));
            list.Add(new ApiElements(TimerDelayOff, ApiElements.ApiTypeEnum.Write, FENTATIA.Model.WebApi.Note.Note.NoteEnum.None, string.Empty, null));


            return list;
        }
    }
}
