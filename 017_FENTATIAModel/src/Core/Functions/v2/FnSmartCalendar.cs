/*
 * Wraps the function obtained under the name "FxSmartCalendar" and supplies FnBase's overridable
 * hooks for it. OnSetupFunction creates the function, its properties, three signals and its option
 * set, and the other members only read back what that step registered. Option properties look
 * their entries up in OptionManager.Instance by the function's UId and a fixed key on every
 * access, so they depend on setup having run first. State and action texts come from
 * SmartCalendarEnum tables. OnGetOptionList publishes three options, and OnGetFunctionSignalGroups
 * returns the command and feedback groups.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.Parameters.v2;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using IdHelper = FENTATIA.Model.Project.IdHelper;


namespace FENTATIA.Model.Core.Functions.v2
{
	public class FnSmartCalendar : FnBase
	{
		/// <summary>
		/// Both optional arguments go unchanged to FnBase; this body does no work of its own.
		/// </summary>
		public FnSmartCalendar(IFunction fun = null, int? id = default):base(fun, id)
		{
		}
		
		private Function _function;
		public override IFunction RawFunction
		{
			get => _function;
			// The as cast leaves the field null when the IFunction given is not a Function.
			protected set => _function = value as Function;
		}

		/// <summary>
		/// Setup the function
		/// </summary>
		protected override void OnSetupFunction(int? id)
		{
    		// Obtains the "FxSmartCalendar" instance for the given id first, because the calls
    		// below read RawFunction and its UId.
    		_function = Function.GetInstance("FxSmartCalendar",id, false); 
			FunHelper.CreateFunctionProperties(RawFunction, ObjEnum.FnSmartCalendar);
			// Three signals are created, and SigMain, SigState and SigCustom1 later read
			// SignalList by the keys "000" to "002".
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSmartCalendarMain);
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSmartCalendarState);
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSmartCalendarCustom1);
            
			// Registers the options under this function's UId, which every option property below
			// uses for its lookup.
			SmartCalendarOptionHelper.SetupOptions(
                RawFunction.UId,
                IdHelper.GetInstance(),
                OptionManager.Instance);

        }

		#region Properties
		/// <summary>
		/// Relies on the Icon option from setup and returns its Content.Value directly as the path.
		/// </summary>
		protected override string OnGetIconPath() => Icon.Content.Value;
		/// <summary>
		/// Maps the Status option's current state value to display text through SmartCalendarEnum.
		/// </summary>
		protected override string OnGetLiveStatusString() => SmartCalendarEnum.GetStateString(Status.State.CurrentValue);
		protected override IDictionary<int, string> OnGetListState() => SmartCalendarEnum.GetMapState();
		protected override BaseAction OnGetAction(BaseAction act) => ActionHelper.GetCommandInt(act, null);
		protected override string OnGetActionText(BaseAction act) => SmartCalendarEnum.GetActionTxt(0, act);
		protected override IDictionary<int, string> OnGetListAction() => SmartCalendarEnum.GetActionList();
		protected override BaseAction OnGetActionFromJsonObject(JObject jo)
		{
			// Null yields a default ActionInt; otherwise the JSON is written back to text and
			// deserialized as ActionInt.
			return (jo == null ? new ActionInt(): JsonConvert.DeserializeObject<ActionInt>(jo.ToString()));
		}
		#endregion Properties

		#region Signals
		public ISignal SigMain => RawFunction.SignalList["000"];
		public ISignal SigState => RawFunction.SignalList["001"];
		public ISignal SigCustom1 => RawFunction.SignalList["002"];
		#endregion Signals

		#region Options

		/// <summary>
		/// Each option is fetched anew on every access and cast with as, so a missing or
		/// differently typed option returns null.
		/// </summary>
		public SmartCalendarStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as SmartCalendarStatus;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt TimerDisable => OptionManager.Instance.Get(RawFunction.UId, "TimerDisable")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;	
		/// <summary>
		/// RtcSmart is read as RtcActivities; like CustomOptions, Printf, Icon and UserNote, it is
		/// not published by OnGetOptionList.
		/// </summary>
		public RtcActivities RtcSmart=> OptionManager.Instance.Get(RawFunction.UId, "RtcSmart") as RtcActivities;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId, "CustomOptions")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;	
		public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;
		
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
		{
            // Builds a new list on each call, commands before feedbacks; an entry is null if its
            // option lookup returned nothing.
            return new List<LocalGroupOptions>
			{
				LocalCommands,
				LocalFeedbacks,
            };
        }

        protected override IList<ApiElements> OnGetOptionList()
		{
			// options managed in manual mode
			IList<Note.NoteEnum> noteswrite = new List<Note.NoteEnum>();
			// These notes are attached only to the Status entry below; the other entries pass
			// null.
			noteswrite.Add(Note.NoteEnum.FxSmartCalendarState);
			noteswrite.Add(Note.NoteEnum.FxSmartCalendarFlag);

			// Only three options are published: Status as read-only, Action as an action carrying
			// its own note, and TimerDisable as writable.
			return new List<ApiElements>
			{
				new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteswrite),
				new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxSmartCalendarAction, "", null),
				new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
            };
		}

        #endregion

    }
}
