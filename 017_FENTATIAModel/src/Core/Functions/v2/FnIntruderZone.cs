/*
 * Wraps one intruder-zone function record for the rest of the model. OnSetupFunction gets the
 * underlying Function from Function.GetInstance under the "FxIntruderZone" key, attaches its
 * property set and six signals, and then registers the zone's options with the shared
 * OptionManager under the function's UId. Every option property afterwards is a fresh lookup by
 * that UId and a fixed name, so nothing is cached here and each read reflects what the manager
 * holds at that moment. The base-class hooks hand the state, action and default-link tables to
 * IntruderZoneEnum, action conversion to ActionHelper and calendar writes to RtcHelper, and
 * OnGetOptionList picks which options the web API exposes and how.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.WebApi.Note;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnIntruderZone : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, set by OnSetupFunction or through the protected setter;
        /// every signal and option property dereferences it, so they all fail until it holds a
        /// Function.
        /// </summary>
        private Function _function;

        public FnIntruderZone(IFunction fun = null, int? id = null)
          : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // The `as` cast stores null when the value is an IFunction that is not a Function,
            // after which RawFunction returns null and the signal and option getters throw on
            // RawFunction.UId or SignalList.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // The id passes through unchanged and may be null; the returned Function becomes
            // RawFunction for all later steps in this method.
            _function = Function.GetInstance("FxIntruderZone", id, false);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnIntruderZone);
            // The [SIGNAL] region reads keys "000" to "005" as Main, Siren and Custom1 to Custom4,
            // the same order as these calls, so keep the two in step when adding or moving a
            // signal.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneSiren);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneCustom2);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneCustom3);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnIntruderZoneCustom4);

            // Options are registered last and under RawFunction.UId, which is the key every getter
            // in the [OPTION] region uses, so those getters only find values after this call.
            IntruderZoneOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // The stored string is returned as the path with no checking; if the Icon option is
            // missing, Icon is null and this throws.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // The live text comes from the current value of the Status option's State, translated
            // by IntruderZoneEnum, so it changes whenever that option value changes.
            return IntruderZoneEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return IntruderZoneEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // The first argument is always passed as 0 here; only the action itself varies.
            return IntruderZoneEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return IntruderZoneEnum.GetMapAction();
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return IntruderZoneEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return IntruderZoneEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return IntruderZoneEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return IntruderZoneEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return IntruderZoneEnum.GetDefaultLinkFeedbacks();
        }

        protected override BaseLink OnGeDefaultLinkAlarmDigital()
        {
            return IntruderZoneEnum.GeDefaultLinkAlarmDigital();
        }

        protected override BaseLink OnGeDefaultLinkAlarmAnalog()
        {
            return IntruderZoneEnum.GeDefaultLinkAlarmAnalog();
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // Hands the raw JSON and the RtcLocal option to RtcHelper with the Write command, so
            // the local calendar option is what gets updated.
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.Write);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object yields a default ActionInt instead of an error, so callers always get
            // an action back.
            if (jo == null)
            {
                return new ActionInt();
            }
            else
            {
                // The JObject is turned back into text and deserialized into ActionInt; JSON
                // properties that ActionInt lacks are ignored, and ActionInt members absent from
                // the JSON keep their defaults.
                return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
            }
        }

        #region [SIGNAL]
        public ISignal SigMain
        {
            get { return RawFunction.SignalList["000"]; }
        }

        public ISignal SigSiren
        {
            get { return RawFunction.SignalList["001"]; }
        }

        public ISignal SigCustom1
        {
            get { return RawFunction.SignalList["002"]; }
        }

        public ISignal SigCustom2
        {
            get { return RawFunction.SignalList["003"]; }
        }

        public ISignal SigCustom3
        {
            get { return RawFunction.SignalList["004"]; }
        }

        public ISignal SigCustom4
        {
            get { return RawFunction.SignalList["005"]; }
        }
        #endregion [SIGNAL]


        #region [OPTION]
        public IntruderZoneStatus Status
        {
            // Each read queries OptionManager again; the `as` cast gives null when the stored
            // option is not an IntruderZoneStatus, and the same holds for every option getter
            // below with its own type.
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Status") as IntruderZoneStatus; }
        }

        public FunctionOptionInt Action
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Action") as FunctionOptionInt; }
        }

        public FunctionOptionInt Printf
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Printf") as FunctionOptionInt; }
        }

        public FunctionOptionString Icon
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Icon") as FunctionOptionString; }
        }

        public FunctionOptionString UserNote
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "UserNote") as FunctionOptionString; }
        }

        public FunctionOptionInt TimerArming
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "TimerArming") as FunctionOptionInt; }
        }

        public FunctionOptionInt TimerDisarming
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "TimerDisarming") as FunctionOptionInt; }
        }

        public FunctionOptionInt TimerReset
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "TimerReset") as FunctionOptionInt; }
        }

        public FunctionOptionInt TimerSiren
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "TimerSiren") as FunctionOptionInt; }
        }

        public FunctionOptionBool AutoReset
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "AutoReset") as FunctionOptionBool; }
        }

        public FunctionOptionString TitleAlarm
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "TitleAlarm") as FunctionOptionString; }
        }

        public IntruderZoneDiagOptions DiagOptions
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "DiagOptions") as IntruderZoneDiagOptions; }
        }

        public RtcActivities RtcLocal
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "RtcLocal") as RtcActivities; }
        }

        public LocalGroupOptions LocalAlarms
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalAlarms") as LocalGroupOptions; }
        }

        public LocalGroupOptions LocalCommands
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalCommands") as LocalGroupOptions; }
        }

        public LocalGroupOptions LocalOutputs
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalOutputs") as LocalGroupOptions; }
        }

        public LocalGroupOptions LocalFeedbacks
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; }
        }

        public LocalGroupOptions LocalStressLight
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalStressLight") as LocalGroupOptions; }
        }

        /// <summary>
        /// Builds a new list on each call with the five local groups in this fixed order; an entry
        /// is null if its option was not registered.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<LocalGroupOptions>
            {
                LocalAlarms,
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks,
                LocalStressLight,
            };
        }
        #endregion [OPTION]

        #region [WEB API]
        /// <summary>
        /// Status is exposed read-only with its state and flag notes, Action as a command with its
        /// own note, the four timers and AutoReset as writable, and RtcLocal as a calendar; Printf,
        /// Icon, UserNote, TitleAlarm, DiagOptions and the local groups are left out of this list.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> notes1 = new List<Note.NoteEnum>();
            notes1.Add(Note.NoteEnum.FxIntruderZoneState);
            notes1.Add(Note.NoteEnum.FxIntruderZoneFlag);

            List<ApiElements> list1 = new List<ApiElements>();
            list1.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", notes1));
            list1.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxIntruderZoneAction));
            list1.Add(new ApiElements(TimerArming, ApiElements.ApiTypeEnum.Write));
            list1.Add(new ApiElements(TimerDisarming, ApiElements.ApiTypeEnum.Write));
            list1.Add(new ApiElements(TimerSiren, ApiElements.ApiTypeEnum.Write));
            list1.Add(new ApiElements(TimerReset, ApiElements.ApiTypeEnum.Write));
            list1.Add(new ApiElements(AutoReset, ApiElements.ApiTypeEnum.Write));
            list1.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return list1;
        }
        #endregion [WEB API]
    }
}
