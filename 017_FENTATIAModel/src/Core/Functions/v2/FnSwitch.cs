/*
 * Backs the switch function type. Setup fetches the "FxSwitch" Function record, creates its
 * properties and three signals, then registers options under the record's UId; from then on, every
 * signal and option property is a live lookup. Base-class hooks for state and action text and for
 * the default command, output and feedback links all delegate to SwitchEnum. Calendar updates
 * arrive as JSON and are applied to the RtcLocal option. OnGetOptionList chooses which options are
 * published as API elements and how each may be used.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnSwitch : FnBase
    {
        /// <summary>
        /// Concrete record behind RawFunction; it is null until OnSetupFunction runs or the setter
        /// receives a Function.
        /// </summary>
        private Function _function = null;

        public FnSwitch(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // Assigned before anything else because the signal and option calls below read
            // RawFunction and its UId.
            _function = Function.GetInstance("FxSwitch", id);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnSwitch);
            // The signals are created after the properties; SigMain, SigState and SigCustom1
            // further down read SignalList by the fixed keys "000", "001" and "002".
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSwitchMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSwitchState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSwitchCustom1);

            // Options are registered last; until this runs, Status, Icon, RtcLocal and the other
            // option properties have nothing to find.
            FnSwitchOptionHelper.SetupOptions(_function.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Translates the numeric state currently in the Status option into its display string.
            return SwitchEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return SwitchEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return SwitchEnum.GetActionString(0, act);
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            // The default link templates for push, switch and value commands, digital output and
            // feedbacks all come straight from SwitchEnum, with no logic added here.
            return SwitchEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return SwitchEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return SwitchEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return SwitchEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return SwitchEnum.GetDefaultLinkFeedbacks();
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // Null input gives a default ActionInt; otherwise the JSON text is deserialized as
            // ActionInt, whatever action kind it describes.
            if (jo == null) return new ActionInt();
            return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return SwitchEnum.GetMapAction();
        }

        // rtc local
        protected override void OnUpdateLocalCalendar(string json)
        {
            // RtcLocal is re-read on each call, so the update lands on whatever calendar option is
            // registered under this UId at that moment.
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.RTC_CMD_NONE);
        }

        // signals functions
        public ISignal SigMain => RawFunction.SignalList["000"];
        /// <summary>
        /// Signal properties index SignalList on every access instead of caching, returning
        /// whatever is held under those keys at that time.
        /// </summary>
        public ISignal SigState => RawFunction.SignalList["001"];
        public ISignal SigCustom1 => RawFunction.SignalList["002"];

        // options
        public FnSwitchStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as FnSwitchStatus;
        /// <summary>
        /// Option properties repeat the OptionManager lookup per access, and the as-cast yields
        /// null for a missing or differently typed option.
        /// </summary>
        public FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt;
        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;
        public FunctionOptionInt TimerOff => OptionManager.Instance.Get(RawFunction.UId, "TimerOff") as FunctionOptionInt;
        public FunctionOptionInt TimerDisable => OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as FunctionOptionInt;
        public FunctionOptionString TitleOff => OptionManager.Instance.Get(RawFunction.UId, "TitleOff") as FunctionOptionString;
        public FunctionOptionString TitleOn => OptionManager.Instance.Get(RawFunction.UId, "TitleOn") as FunctionOptionString;
        public RtcActivities RtcLocal => OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities;
        public FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt;

        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;
        public LocalGroupOptions LocalOutputs => OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions;
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // Groups are ordered commands, outputs, feedbacks, and a new list is returned on each
            // call.
            return new List<LocalGroupOptions> { LocalCommands, LocalOutputs, LocalFeedbacks };
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // Status carries two notes, state and flag, so a single read-only element reports
            // several values.
            IList<Model.WebApi.Note.Note.NoteEnum> noteState = new List<Model.WebApi.Note.Note.NoteEnum>();
            noteState.Add(Model.WebApi.Note.Note.NoteEnum.FxSwitchState);
            noteState.Add(Model.WebApi.Note.Note.NoteEnum.FxSwitchFlag);
            // Only five options are published: Status read-only, Action as an action, the two
            // timers writable and RtcLocal as a calendar. Titles, icon, user note, Printf and
            // CustomOptions are left out of this list.
            IList<ApiElements> list = new List<ApiElements>();

            // The single note is None and the string is empty; the note list supplies the actual
            // notes, which is what lets one Status object map to many.
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Model.WebApi.Note.Note.NoteEnum.None,
                "", noteState)); // one-to-many in one object
            // Action is published with its own single note and no note list, unlike Status.
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Model.WebApi.Note.Note.NoteEnum.FxSwitchAction, ""));
            list.Add(new ApiElements(TimerOff, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return list;
        }
    }
}
