/*
 * Builds and exposes the intruder main function on top of FnBase. OnSetupFunction creates the
 * underlying Function instance, its properties, six signals and the options registered under its
 * UId, and every later accessor reads back through RawFunction or the shared OptionManager
 * singleton. Actions travel as ActionInt objects, whether they come from JSON or from
 * ActionHelper, while state texts, action maps and default links come from IntruderMainEnum. A
 * local RTC calendar option can be updated from JSON and is published to the web API alongside
 * status, action and the reset timer.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Signals;
using Function = FENTATIA.Model.Core.Functions.Function;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnIntruderMain : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; the protected setter stores null for any IFunction that
        /// is not a Function.
        /// </summary>
        private Function _function;

        public FnIntruderMain(IFunction fun = null, int? id = null) : base(fun, id) { }
        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = value as Function; }
        }
        /// <summary>
        /// Has to run before any accessor, because they all read RawFunction.UId or its signal
        /// list. Options are set up after the six signals, using the shared IdHelper and
        /// OptionManager instances.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxIntruderMain", id);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnIntruderMain);
            
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainSiren);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainCustom2);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainCustom3);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderMainCustom4);

            IntruderMainOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }
        protected override string OnGetLiveStatusString()
        {
            return IntruderMainEnum.GetStateString(Status.State.CurrentValue);
        }
        protected override IDictionary<int, string> OnGetListState()
        {
            return IntruderMainEnum.GetMapState();
        }
        /// <summary>
        /// Returns the helper's command as an ActionInt, the same type OnGetActionFromJsonObject
        /// produces, so both paths hand the base class one action type.
        /// </summary>
        protected override BaseAction OnGetAction(BaseAction act)
        {
            ActionInt ret;
            // The cast assumes the helper always returns an ActionInt. Any other type throws
            // InvalidCastException.
            ret = (ActionInt)ActionHelper.GetCommandInt(act);
            return ret;
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return IntruderMainEnum.GetActionString(0, act);
        }
        protected override IDictionary<int, string> OnGetListAction()
        {
            return IntruderMainEnum.GetMapAction();
        }
        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return IntruderMainEnum.GeDefaultLinkCommandPush();
        }
        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return IntruderMainEnum.GeDefaultLinkCommandSwitch();
        }
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return IntruderMainEnum.GeDefaultLinkCommandValue();
        }
        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return IntruderMainEnum.GeDefaultLinkOutputDigital();
        }
        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return IntruderMainEnum.GetDefaultFeedbacks();
        }

        /// <summary>
        /// Applies the JSON to the RtcLocal option with SET_WITH_LINKS. RtcLocal is looked up
        /// afresh on each call, so a missing or differently typed entry is passed on as null.
        /// </summary>
        protected override void OnUpdateLocalCalendar(string json)
        {
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.SET_WITH_LINKS);
        }

        /// <summary>
        /// A null object yields a default ActionInt. Otherwise the JObject is turned back into text
        /// and deserialized, leaving missing fields at their defaults.
        /// </summary>
        protected override BaseAction OnGetActionFromJsonObject(Newtonsoft.Json.Linq.JObject jo)
        {
            if (jo == null)
            {
                return new ActionInt();
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        /// <summary>
        /// Fixed keys into the signal list, read on every call; there are six keys here and six
        /// signals created in OnSetupFunction.
        /// </summary>
        public ISignal SigMain { get { return RawFunction.SignalList["000"]; } }
        public ISignal SigSiren { get { return RawFunction.SignalList["001"]; } }
        public ISignal SigCustom1 { get { return RawFunction.SignalList["002"]; } }
        public ISignal SigCustom2 { get { return RawFunction.SignalList["003"]; } }
        public ISignal SigCustom3 { get { return RawFunction.SignalList["004"]; } }
        public ISignal SigCustom4 { get { return RawFunction.SignalList["005"]; } }

        /// <summary>
        /// Each option accessor queries OptionManager by UId and name every time; an entry of
        /// another type comes back as null through the as cast.
        /// </summary>
        public IntruderMainStatus Status { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as IntruderMainStatus; } }
        /// <summary>
        /// Action is stored as a plain int option, while the action objects built elsewhere in this
        /// class are ActionInt.
        /// </summary>
        public FunctionOptionInt Action { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt; } }
        public FunctionOptionInt Printf { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; } }

        public FunctionOptionString Icon { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; } }
        public FunctionOptionString UserNote { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; } }
        public FunctionOptionInt TimerReset { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerReset") as FunctionOptionInt; } }
        public FunctionOptionString TitleAlarm { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TitleAlarm") as FunctionOptionString; } }

        public IntruderMainDiagOptions DiagOptions { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "DiagOptions") as IntruderMainDiagOptions; } }
        public RtcActivities RtcLocal { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities; } }

        //linkGroupes
        public LocalGroupOptions LocalIntruderZones { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalIntruderZones") as LocalGroupOptions; } }
        public LocalGroupOptions LocalCommands { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions; } }
        public LocalGroupOptions LocalOutputs { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions; } }
        public LocalGroupOptions LocalFeedbacks { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; } }

        /// <summary>
        /// Builds a fresh list per call, always in the order intruder zones, commands, outputs,
        /// feedbacks. A lookup that yields null stays in the list as a null entry.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<LocalGroupOptions>
            {
                LocalIntruderZones,
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks,
            };
        }

        /// <summary>
        /// Publishes four options: Status as read-only with its state and flag notes, Action as the
        /// command entry, TimerReset as writable and RtcLocal as a calendar. DiagOptions and the
        /// remaining options are not on the list.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {

           var NoteList1 = new List<WebApi.Note.Note.NoteEnum>();
            NoteList1.Add(WebApi.Note.Note.NoteEnum.FxIntruderMainState);
            NoteList1.Add(WebApi.Note.Note.NoteEnum.FxIntruderMainFlag);

            var ret = new List<ApiElements>();
            ret.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "", NoteList1));
            ret.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, WebApi.Note.Note.NoteEnum.FxIntruderMainAction, ""));
            ret.Add(new ApiElements(TimerReset, ApiElements.ApiTypeEnum.Write));
            ret.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return ret;
        }

    }
}
