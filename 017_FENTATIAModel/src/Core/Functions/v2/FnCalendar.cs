/*
 * Wraps a calendar-type function record so the rest of the model can use it through the FnBase
 * hooks. OnSetupFunction fetches the underlying Function, registers its properties and three
 * signals, then sets up its options in the shared OptionManager under the function's UId. After
 * that, every option property is a live lookup in that manager keyed by UId and a name, so nothing
 * is cached here and all of them depend on _function being set first. The protected overrides turn
 * state and action values into text through CalendarEnum and turn JSON into ActionInt commands.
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
using FENTATIA.ObjectModel.Interfaces;
#endregion

namespace FENTATIA.Model.Core.Functions.v2
{
	#region FnCalendar

	public class FnCalendar : FnBase
    {
        #region Variables
        /// <summary>
        /// Backing store for RawFunction; it stays null until OnSetupFunction runs or the setter
        /// receives a Function, and every signal and option getter dereferences it.
        /// </summary>
        private Function _function;

        #endregion Variables

        #region Init functions

        public FnCalendar(IFunction fun = null, int? id = null) : base(fun, id) { }


        public override IFunction RawFunction
        {
            get { return _function; }
            // Because of the as cast, a value that is not a Function is stored as null rather than
            // throwing, so the failure only shows up later in the getters.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // This must come before the helper calls below, since each of them reads RawFunction.
            _function = Function.GetInstance("FxCalendar", id);

            FunHelper.CreateFunctionProperties(
                RawFunction,
                 ObjectTypes.ObjEnum.FnCalendar
                );
            // Three signals are registered here, and the getters further down read keys 000, 001
            // and 002 from SignalList, so check those getters before reordering or removing one of
            // these calls.
            FunHelper.CreateFunctionSignal(
                RawFunction,
                 ObjectTypes.ObjEnum.FnCalendarMain
                );
            FunHelper.CreateFunctionSignal(
                RawFunction,
                 ObjectTypes.ObjEnum.FnCalendarState
                );
            FunHelper.CreateFunctionSignal(
                RawFunction,
                 ObjectTypes.ObjEnum.FnCalendarCustom1
                );

            // Registers options for this UId with the same OptionManager.Instance that the option
            // properties below read from.
            ObjectModel.OptionModels.Functions.FnCalendar.CalendarOptionHelper.SetupOptions(
                RawFunction.UId,
                Model.Project.IdHelper.GetInstance(),
                Parameters.v2.OptionManager.Instance
                );
        }

        #endregion Init functions

        #region  protected functions
        protected override string OnGetIconPath()
        {
            // Icon and its Content are dereferenced without a check, so a missing Icon option ends
            // in a NullReferenceException.
            return Icon.Content.Value;
        }
        protected override string OnGetLiveStatusString()
        {
            // Takes the current value of the State inside the Status option and lets CalendarEnum
            // turn it into display text.
            return ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetStateString(
                 Status.State.CurrentValue
                );
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetMapState();
        }

        protected override ObjectModel.OptionModels.Functions.Commands.BaseAction OnGetAction(ObjectModel.OptionModels.Functions.Commands.BaseAction act)
        {
            // The named str argument is passed as null explicitly, so the command is built from
            // act alone.
            return ObjectModel.OptionModels.Functions.Commands.ActionHelper.GetCommandInt(act ,str: null);
        }

        protected override string OnGetActionText(ObjectModel.OptionModels.Functions.Commands.BaseAction act)
        {
            return ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetActionString(0,act);
        }
        protected override IDictionary<int, string> OnGetListAction()
        {
            return ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetMapAction();
        }
        protected override void OnUpdateLocalCalendar(string json)
        {
            // The option handed over is the one stored under the key RtcLocal; RtcHelper gets it
            // together with the raw JSON text.
            ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.UpdaleLocalCalendar(RtcLocalLevel, json);
        }

        protected override ObjectModel.OptionModels.Functions.Commands.BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives an ActionInt with default field values instead of an exception.
            if (jo == null)
            {
                return new ObjectModel.OptionModels.Functions.Commands.ActionInt(); ;
            }
            // The JObject is written back to JSON text and read again as ActionInt; under
            // Newtonsoft's default settings, properties with no matching member are ignored.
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
        /// The key is nameof(Status), so renaming the property also changes the key it looks up.
        /// The as cast yields null if the stored object has another type. The options below follow
        /// the same pattern.
        /// </summary>
        public ObjectModel.OptionModels.Functions.FnCalendar.CalendarStatus Status => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Status)) as ObjectModel.OptionModels.Functions.FnCalendar.CalendarStatus;


        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Action => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Action)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Printf => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Printf)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;



        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString Icon => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(Icon)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString UserNote => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(UserNote)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;

        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt TimerDisable => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(TimerDisable)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        /// <summary>
        /// Unlike the others, this key is the literal RtcLocal, so renaming this property does not
        /// change the lookup.
        /// </summary>
        public ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcActivities RtcLocalLevel => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcActivities;


        public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt CustomOptions => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(CustomOptions)) as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;

        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalCommands => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalCommands)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalOutputs => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalOutputs)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalFeedbacks => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, nameof(LocalFeedbacks)) as ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        #endregion option
        #region API
        protected override IList<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // A new list is built on each call in the order commands, outputs, feedbacks, and an
            // entry is null if its cast failed.
            return new List<ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions>() { LocalCommands, LocalOutputs,LocalFeedbacks };
        }
        /// <summary>
        /// Exposes four options: Status as read-only with the state and flag notes attached, Action
        /// as a command with its own note, and TimerDisable and the RtcLocal calendar as writable.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> listNote = new List<Note.NoteEnum>();
            listNote.Add(Note.NoteEnum.FxCalendarState);
            listNote.Add(Note.NoteEnum.FxCalendarFlag);
            var li = new List<ApiElements>
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", listNote),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxCalendarAction),
                new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write),
                new ApiElements(RtcLocalLevel,ApiElements.ApiTypeEnum.Write),
            };
            return li;
        }


        #endregion API
        #endregion options
    }

	#endregion

}
