/*
 * Wraps a function object of type "FxTimerRecycle": setup fetches the function instance, attaches
 * its properties and three signals, then registers its options under the function's UId. Every
 * later option read goes through OptionManager.Instance, keyed by that UId and an option name, so
 * setup has to run before any option accessor or any status, icon or API-list method. State,
 * action and default-link lookups are handed to TimerRecycleEnum, and actions are parsed from JSON
 * into ActionInt. OnGetOptionList exposes the status, the action and three writable options as API
 * elements.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using static FENTATIA.Model.WebApi.Note.Note;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnTimerRecycle : FnBase
    {
        /// <summary>
        /// Holds the wrapped instance; it is typed Function, not IFunction, because the setter
        /// below narrows whatever it is given.
        /// </summary>
        private Function _function;

        /// <summary>
        /// Both arguments are optional and go to FnBase unchanged.
        /// </summary>
        public FnTimerRecycle(IFunction fun = null, int? id = null) : base(fun, id) { }

        #region Abstract

        public override IFunction RawFunction
        {
            get => _function;
            // The cast uses as, so assigning an IFunction that is not a Function stores null, and
            // every later UId or SignalList access then throws.
            protected set => _function = value as Function;
        }

        protected override void OnSetupFunction(int? id)
        {
            // The function field has to be assigned first, because each call below reads
            // RawFunction.
            _function = Function.GetInstance("FxTimerRecycle", id, false);

            // Properties are created before the signals and the options, in the order this method
            // lists them.
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnTimerRecycle);

            // The signal accessors further down look up these signals by the keys "000", "001" and
            // "002" in SignalList.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerRecycleMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerRecycleState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTimerRecycleCustom1);

            // Registers the options under RawFunction.UId; the option accessors below find them
            // only through this UId, and they return null if this step was skipped.
            TimerRecycleOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        /// <summary>
        /// Casts the Icon option content; this throws if the content is not an
        /// AssetString.
        /// </summary>
        protected override string OnGetIconPath()
            => Icon.Content.Value;

        /// <summary>
        /// Reads Status.State.CurrentValue, so it throws if the Status option is missing or is not
        /// a TimerRecycleStatus.
        /// </summary>
        protected override string OnGetLiveStatusString()
            => TimerRecycleEnum.GetStateString(Status.State.CurrentValue);

        protected override IDictionary<int, string> OnGetListState()
            => TimerRecycleEnum.GetMapState();

        /// <summary>
        /// The second argument is passed as null; the command conversion is left to ActionHelper.
        /// </summary>
        protected override BaseAction OnGetAction(BaseAction act)
            => ActionHelper.GetCommandInt(act, null);

        /// <summary>
        /// The first argument is always 0 for this function.
        /// </summary>
        protected override string OnGetActionText(BaseAction act)
            => TimerRecycleEnum.GetActionTxt(0, act);

        protected override IDictionary<int, string> OnGetListAction()
            => TimerRecycleEnum.GetMapAction();

        /// <summary>
        /// The default links for push, switch, value and digital output all come from
        /// TimerRecycleEnum; "OnGe..." is the base-class name as it stands.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandPush()
            => TimerRecycleEnum.GeDefaultLinkCommandPush();

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
            => TimerRecycleEnum.GeDefaultLinkCommandSwitch();

        protected override BaseLink OnGeDefaultLinkCommandValue()
            => TimerRecycleEnum.GeDefaultLinkCommandValue();

        protected override BaseLink OnGeDefaultLinkOutputDigital()
            => TimerRecycleEnum.GeDefaultLinkOutputDigital();

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
            => TimerRecycleEnum.GetDefaultLinkFeedbacks();

        /// <inheritdoc />
        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object yields a fresh default ActionInt, not an exception.
            if (jo == null)
            {
                return new ActionInt();
            }

            // Round-trips through a JSON string; with Newtonsoft defaults, fields that ActionInt
            // lacks are ignored and a malformed payload throws.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        #endregion

        #region Signals

        /// <summary>
        /// Main Out
        /// </summary>
        public ISignal SigMain => RawFunction.SignalList["000"];

        /// <summary>
        /// ON/OFF state
        /// </summary>
        public ISignal SigState => RawFunction.SignalList["001"];

        /// <summary>
        /// Custom out
        /// </summary>
        public ISignal SigCustom1 => RawFunction.SignalList["002"];

        #endregion Signals

        #region Options

        /// <summary>
        /// Every access runs a new lookup, and as returns null when the stored option has another
        /// type, so callers should not cache across setup.
        /// </summary>
        public TimerRecycleStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as TimerRecycleStatus;

        public FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt;

        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;

        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;

        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;

        public FunctionOptionInt TimerRecycleOn => OptionManager.Instance.Get(RawFunction.UId, "TimerRecycleOn") as FunctionOptionInt;

        public FunctionOptionInt TimerRecycleOff => OptionManager.Instance.Get(RawFunction.UId, "TimerRecycleOff") as FunctionOptionInt;

        public FunctionOptionBool StartFromOff => OptionManager.Instance.Get(RawFunction.UId, "StartFromOff") as FunctionOptionBool;

        public FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt;

        /// <summary>
        /// Local commands
        /// </summary>
        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;

        /// <summary>
        /// Local outputs
        /// </summary>
        public LocalGroupOptions LocalOutputs => OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions;

        /// <summary>
        /// Local feedbacks
        /// </summary>
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;

        /// <summary>
        /// Builds a new list on every call, in the order commands, outputs, feedbacks; an entry is
        /// null if its option was never registered.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups() 
            => new List<LocalGroupOptions>
            {
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks
            };
        #endregion

        /// <inheritdoc />
        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached only to the Status element below.
            IList<NoteEnum> noteLs = new List<NoteEnum>();
            noteLs.Add(NoteEnum.FxTimerRecycleState);
            noteLs.Add(NoteEnum.FxTimerRecycleFlag);
            // Only five options are exposed: Status as read-only, Action with its action note, and
            // three writable options; Printf, Icon, UserNote, CustomOptions and the local groups
            // are left out of this list.
            return new List<ApiElements>()
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, NoteEnum.None, "", noteLs),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action, NoteEnum.FxTimerRecycleAction, "", null),
                new ApiElements(TimerRecycleOn, ApiElements.ApiTypeEnum.Write, NoteEnum.None, "", null),
                new ApiElements(TimerRecycleOff, ApiElements.ApiTypeEnum.Write, NoteEnum.None, "", null),
                new ApiElements(StartFromOff, ApiElements.ApiTypeEnum.Write, NoteEnum.None, "", null),
            };
        }

    }
}
