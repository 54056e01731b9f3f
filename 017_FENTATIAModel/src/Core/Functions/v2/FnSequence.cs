/*
 * Puts a sequence function into the project model: it binds a model Function named "FxSequence",
 * four signals (main, state, custom, step) and options kept in the shared OptionManager under the
 * function's UId. It keeps no cached settings, and each option property looks up its value by name
 * on every read. States, actions, action text and default links and feedbacks all come from
 * SequenceEnum. Calendar JSON is applied to the RtcLocal option through RtcHelper. Status, Action,
 * steps, timers and calendar options are published to the web API.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnSequence : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; it is filled by OnSetupFunction or by the RawFunction
        /// setter.
        /// </summary>
        private Function _function;

        public FnSequence(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // Because of the "as" cast, an IFunction that is not a Function leaves the field null,
            // and later members that read RawFunction then fail.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// The Function instance must exist before the helpers read RawFunction. The options are
        /// registered last, under RawFunction.UId, and every option property reads them back by
        /// that UId.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxSequence", id);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnSequence);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSequenceMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSequenceState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSequenceCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSequenceStep);
            SequenceOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Status is an "as" cast over an OptionManager lookup, so a missing or differently
            // typed "Status" option makes this line throw.
            return SequenceEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return SequenceEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return SequenceEnum.GetActionTxt(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            // The action list comes straight from SequenceEnum, and no option of this function
            // filters it.
            return SequenceEnum.GetActionList();
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            // The four default link overrides and the feedback override return SequenceEnum
            // defaults. They read no option or signal of this instance.
            return SequenceEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return SequenceEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return SequenceEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return SequenceEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return SequenceEnum.GetDefaultLinkFeedbacks();
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // The JSON is handed to RtcHelper with the Set command and applied to the RtcLocal
            // option. If that option is missing, RtcLocal is null when it is passed.
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.Set);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives a default ActionInt. Otherwise the JObject is turned back into
            // JSON text and deserialized as ActionInt.
            if (jo == null) { return new ActionInt(); }
            return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        public ISignal SigMain
        {
            // The four signal getters read keys "000" to "003" from the signal list built during
            // OnSetupFunction.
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

        public ISignal SigStep
        {
            get { return RawFunction.SignalList["003"]; }
        }

        // available options

        public SequenceStatus Status
        {
            // Each option getter does a fresh OptionManager lookup keyed by UId and name. It
            // returns null when the option is absent or has a different type.
            get { return OptionManager.Instance.Get(RawFunction.UId, "Status") as SequenceStatus; }
        }
        public FunctionOptionInt Action
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt; }
        }
        public FunctionOptionInt Printf
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; }
        }
        public FunctionOptionString Icon
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; }
        }
        public FunctionOptionString UserNote
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; }
        }
        /// <summary>
        /// Steps is published to the web API as writable.
        /// </summary>
        public SequenceSteps Steps
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Steps") as SequenceSteps; }
        }
        public FunctionOptionInt NewStartWorkMode
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "NewStartWorkMode") as FunctionOptionInt; }
        }
        public FunctionOptionBool AutoRecycle
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "AutoRecycle") as FunctionOptionBool; }
        }
        public FunctionOptionInt TimerRecycle
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "TimerRecycle") as FunctionOptionInt; }
        }
        public FunctionOptionInt TimerDisable
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as FunctionOptionInt; }
        }
        /// <summary>
        /// RtcLocal is the calendar that OnUpdateLocalCalendar updates, and it is also published to
        /// the web API as a calendar element.
        /// </summary>
        public RtcActivities RtcLocal
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities; }
        }
        public FunctionOptionInt DefaultStepDelay
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "DefaultStepDelay") as FunctionOptionInt; }
        }
        public FunctionOptionInt CustomOptions
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt; }
        }

        public LocalGroupOptions LocalCommands
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalFeedbacks
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; }
        }
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // LocalCommands and LocalFeedbacks are the signal groups of this function, and the
            // list keeps them in that order.
            return new List<LocalGroupOptions> { LocalCommands, LocalFeedbacks };
        }
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> EnumList = new List<Note.NoteEnum>();
            EnumList.Add(Note.NoteEnum.FxSequenceState);
            EnumList.Add(Note.NoteEnum.FxSequenceFlag);

            List<ApiElements> list = new List<ApiElements>();
            // Status is read-only, with notes that describe the state and flag values, and Action
            // is an action element.
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", EnumList));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxSequenceAction, ""));
            // Steps, NewStartWorkMode and TimerRecycle are plain writable entries. AutoRecycle,
            // TimerDisable and RtcLocal are published as calendar entries. Printf, Icon, UserNote,
            // DefaultStepDelay and CustomOptions do not appear in the list.
            list.Add(new ApiElements(Steps, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(NewStartWorkMode, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(AutoRecycle, ApiElements.ApiTypeEnum.Calendar));
            list.Add(new ApiElements(TimerRecycle, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Calendar));
            list.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return list;
        }
    }
}
