/*
 * Wraps a car-heating function record behind the FnBase hooks, with the same setup and lookup
 * pattern as the calendar wrapper but with more options and with default links. OnSetupFunction
 * fetches the Function, registers its properties and three signals, and sets up the options for
 * its UId in the shared OptionManager. Each option property is then a live lookup keyed by UId and
 * property name, so all of them depend on _function being set first. The overrides supply state
 * text, action text and default links from CarHeatingEnum, parse JSON into ActionInt commands, and
 * list which options the API exposes and in what way.
 */
#region VersionHistory

#endregion VersionHistory

#region using

using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
#endregion

namespace FENTATIA.Model.Core.Functions.v2
{
	#region FnCarHeating

	public class FnCarHeating : FnBase
    {
        #region Variables
        /// <summary>
        /// Backing store for RawFunction; it is null until OnSetupFunction runs or the setter is
        /// given a Function, and every signal and option getter reads UId or SignalList through it.
        /// </summary>
        private Function _function;


        #endregion Variables


        #region Init functions

        public FnCarHeating(IFunction fun = null, int? id = null) : base(fun, id) { }

        public override IFunction RawFunction
        {
            get { return _function; }
            // A value that is not a Function becomes null through the as cast without an
            // exception, and the getters then fail when they dereference it.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // This has to run before the helper calls, since each of them is passed RawFunction
            // and the options are set up under its UId.
            _function = Function.GetInstance("FxCarHeating", id);

            FunHelper.CreateFunctionProperties(
                RawFunction,
                ObjectTypes.ObjEnum.FnCarHeating
                );
            // The three signal registrations correspond to the getters that read keys 000, 001 and
            // 002, so check those getters before reordering or removing a call here.
            FunHelper.CreateFunctionSignal(
                RawFunction,
                ObjectTypes.ObjEnum.FnCarHeatingMain
                );
            FunHelper.CreateFunctionSignal(
                RawFunction,
                ObjectTypes.ObjEnum.FnCarHeatingState
                );
            FunHelper.CreateFunctionSignal(
                RawFunction,
                ObjectTypes.ObjEnum.FnCarHeatingCustom1
                );
            // Registers options for this UId in OptionManager.Instance, the same store the option
            // properties read from.
            ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingOptionHelper.SetupOptions(
                RawFunction.UId,
                Model.Project.IdHelper.GetInstance(),
                Parameters.v2.OptionManager.Instance
                );
        }
        #endregion Init functions

        #region  protected functions
        protected override string OnGetIconPath()
        {
            // There is no null check, so a missing Icon option or empty Content throws a
            // NullReferenceException.
            return Icon.Content.Value;
        }
        protected override string OnGetLiveStatusString()
        {
            // Takes the current value of the State inside the Status option and has CarHeatingEnum
            // map it to display text.
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetStateString(
                 Status.State.CurrentValue
                );
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetMapState();
        }


        protected override ObjectModel.OptionModels.Functions.Commands.BaseAction OnGetAction(ObjectModel.OptionModels.Functions.Commands.BaseAction act)
        {
            // str is passed explicitly as null, so the command is built from act alone.
            return ObjectModel.OptionModels.Functions.Commands.ActionHelper.GetCommandInt(act, str: null);
        }

        protected override string OnGetActionText(ObjectModel.OptionModels.Functions.Commands.BaseAction act)
        {
            // The first argument is the literal 0, and the text comes from CarHeatingEnum for the
            // given act.
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetMapAction();
        }
        /// <summary>
        /// These names must match the FnBase virtual members exactly for the override to compile.
        /// Each of the five methods returns what CarHeatingEnum gives for that slot (push, switch,
        /// value, digital output, feedbacks), and it calls CarHeatingEnum again on each call.
        /// </summary>
        protected override ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.BaseLink OnGeDefaultLinkCommandPush()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetDefaultLinkCommandPush();
        }
        protected override ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetDefaultLinkCommandSwitch();
        }        
        protected override ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.BaseLink OnGeDefaultLinkCommandValue()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetDefaultLinkCommandValue();
        }
        protected override ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.BaseLink OnGeDefaultLinkOutputDigital()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetDefaultLinkOutputDigital();
        }
        /// <summary>
        /// Returns a list of feedback items instead of a single link, unlike the four methods
        /// above.
        /// </summary>
        protected override IList<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components.FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetDefaultLinkFeedbacks();
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // RtcLocal here is looked up by nameof(RtcLocal), so its key equals the property name;
            // the option and the raw JSON are handed to RtcHelper.
            ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.UpdaleLocalCalendar(RtcLocal, json);
        }

        protected override ObjectModel.OptionModels.Functions.Commands.BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives an ActionInt with default field values instead of an exception.
            if (jo == null)
            {
                return new ObjectModel.OptionModels.Functions.Commands.ActionInt(); ;
            }
            // The JObject is written back to text and read again as ActionInt; under Newtonsoft's
            // default settings, properties with no matching member are ignored.
            return JsonConvert.DeserializeObject<ObjectModel.OptionModels.Functions.Commands.ActionInt>(jo.ToString());
        }
        #endregion  protected functions

        #region options
        #region signal
        /// <summary>
        /// Each access indexes SignalList again and nothing is cached.
        /// </summary>
        public ISignal SigMain => RawFunction.SignalList["000"];

        public ISignal SigState => RawFunction.SignalList["001"];

        public ISignal SigCustom1 => RawFunction.SignalList["002"];
        #endregion signal

        #region option

        /// <summary>
        /// The key comes from nameof, so renaming a property changes the key it looks up. The as
        /// cast yields null if the stored object has another type. Every option below follows this
        /// pattern.
        /// </summary>
        public ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingStatus Status => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Status)) as ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingStatus;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Action => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Action)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Printf => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Printf)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;



        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString Icon => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Icon)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString UserNote => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(UserNote)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt TimerDisable => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(TimerDisable)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        /// <summary>
        /// TimerComparator and TimerManual are int options like TimerDisable, and all three are
        /// exposed as writable in the API list.
        /// </summary>
        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt TimerComparator => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(TimerComparator)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt TimerManual => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(TimerManual)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        /// <summary>
        /// The temperature options are cast to FunctionOptionDouble, so an option stored under this
        /// key as an int option would read back as null here.
        /// </summary>
        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble Temperature1 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Temperature1)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble Temperature2 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Temperature2)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble;

        /// <summary>
        /// The advance times are int options, unlike the double temperatures above.
        /// </summary>
        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt AdvanceTime1 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(AdvanceTime1)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt AdvanceTime2 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(AdvanceTime2)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble TemperatureFailState => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(TemperatureFailState)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionDouble;

        public ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcActivities RtcLocal => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(RtcLocal)) as ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcActivities;


        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt CustomOptions => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(CustomOptions)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;


        /// <summary>
        /// LocalInputs is a group with no counterpart among the calendar wrapper's groups, and it
        /// comes first in the signal group list.
        /// </summary>
        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalInputs => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalInputs)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalCommands => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalCommands)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalOutputs => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalOutputs)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalFeedbacks => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalFeedbacks)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        #endregion option
        #region API
        protected override IList<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // A new list is built on each call in the order inputs, commands, outputs, feedbacks,
            // and an entry is null if its lookup cast failed.
            return new List<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions>() { LocalInputs, LocalCommands, LocalOutputs ,LocalFeedbacks};
        }
        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached only to the Status entry, which is the only entry
            // passed an empty string and a note list.
            IList<Note.NoteEnum> listNote = new List<Note.NoteEnum>();
            listNote.Add(Note.NoteEnum.FxCarHeatingState);
            listNote.Add(Note.NoteEnum.FxCarHeatingFlag);
            // Eleven entries: Status read-only, Action as a command with its own note, eight
            // writable settings, and RtcLocal with the Calendar type rather than Write.
            var li = new List<ApiElements>
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", listNote),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxCarHeatingAction),
                new ApiElements(Temperature1, ApiElements.ApiTypeEnum.Write),
                new ApiElements(Temperature2, ApiElements.ApiTypeEnum.Write),
                new ApiElements(AdvanceTime1, ApiElements.ApiTypeEnum.Write),
                new ApiElements(AdvanceTime2, ApiElements.ApiTypeEnum.Write),
                new ApiElements(TemperatureFailState, ApiElements.ApiTypeEnum.Write),
                new ApiElements(TimerComparator, ApiElements.ApiTypeEnum.Write),
                new ApiElements(TimerManual, ApiElements.ApiTypeEnum.Write),
                new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write),
                new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar),
            };
            return li;
        }


        #endregion API
        #endregion options
    }
    #endregion FnCarHeating
}
