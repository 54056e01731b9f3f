/*
 * Wraps the function obtained under the name "FxSiren" and supplies FnBase's overridable hooks for
 * it. OnSetupFunction creates the function, its properties, four signals and its option set, and
 * the other members read back what that step registered. Options are never cached: each option
 * property asks OptionManager.Instance for the entry stored under the function's UId and a fixed
 * key, so setup has to run before any of them is read. The Properties region turns option values
 * and SirenEnum tables into the icon path, state and action texts, default links and feedbacks.
 * OnGetOptionList and OnGetFunctionSignalGroups publish a chosen subset of the options and the
 * local signal groups.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.Model.Parameters.v2;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using IdHelper = FENTATIA.Model.Project.IdHelper;


namespace FENTATIA.Model.Core.Functions.v2
{
	public class FnSiren : FnBase
	{
		/// <summary>
		/// Both arguments are optional and passed unchanged to FnBase; this body does no work of
		/// its own.
		/// </summary>
		public FnSiren(IFunction fun = null, int? id = default):base(fun, id)
		{
		}
		
		/// <summary>
		/// Holds the concrete Function, which RawFunction exposes through the IFunction interface.
		/// </summary>
		private Function _function;
		public override IFunction RawFunction
		{
			get => _function;
			// The value is stored with an as cast, so an IFunction that is not a Function leaves
			// the field null instead of throwing.
			protected set => _function = value as Function;
		}

		/// <summary>
		/// Setup the function
		/// </summary>
		protected override void OnSetupFunction(int? id)
		{
    		
			// Obtains the "FxSiren" instance for the given id; this has to come first because
			// every later call reads RawFunction and its UId.
			_function = Function.GetInstance("FxSiren",id, false);

			FunHelper.CreateFunctionProperties(RawFunction, ObjEnum.FnSiren);
			
			// Four signals are created here, and SigMain through SigCustom2 later read SignalList
			// by the keys "000" to "003".
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSirenMain);
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSirenState);
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSirenCustom1);
			FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnSirenCustom2);
			
            // Registers the option set under this function's UId; every option property below
            // looks its value up by that UId, so they rely on this call having run.
            SirenOptionHelper.SetupOptions(
                RawFunction.UId,
                IdHelper.GetInstance(),
                OptionManager.Instance);

        }

		#region Properties
		/// <summary>
		/// Relies on the Icon option registered during setup and returns its Content.Value directly
		/// as the path.
		/// </summary>
		protected override string OnGetIconPath() => Icon.Content.Value;
		/// <summary>
		/// Turns the Status option's current state value into display text through SirenEnum.
		/// </summary>
		protected override string OnGetLiveStatusString() => SirenEnum.GetStateString(Status.State.CurrentValue);
		protected override IDictionary<int, string> OnGetListState() => SirenEnum.GetMapState();
		protected override BaseAction OnGetAction(BaseAction act) => ActionHelper.GetCommandInt(act, null);
		protected override string OnGetActionText(BaseAction act) => SirenEnum.GetActionString(0, act);
		protected override IDictionary<int, string> OnGetListAction() => SirenEnum.GetMapAction();
		protected override BaseLink OnGeDefaultLinkCommandPush() => SirenEnum.GeDefaultLinkCommandPush();
		protected override BaseLink OnGeDefaultLinkCommandSwitch() => SirenEnum.GeDefaultLinkCommandSwitch();
		protected override BaseLink OnGeDefaultLinkCommandValue() => SirenEnum.GeDefaultLinkCommandValue();
		protected override BaseLink OnGeDefaultLinkOutputDigital() => SirenEnum.GeDefaultLinkOutputDigital();
		protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()=>SirenEnum.GetDefaultLinkFeedbacks();
		protected override BaseAction OnGetActionFromJsonObject(JObject jo)
		{
			// A null object yields a fresh default ActionInt; otherwise the JSON is written back
			// to text and deserialized as ActionInt, so any stored action is read as an integer
			// action.
			return (jo == null ? new ActionInt(): JsonConvert.DeserializeObject<ActionInt>(jo.ToString()));
		}
		#endregion Properties

		#region Signals
		/// <summary>
		/// Each signal property reads SignalList on every access by a fixed three-digit key;
		/// nothing is cached.
		/// </summary>
		public ISignal SigMain => RawFunction.SignalList["000"];
		public ISignal SigState => RawFunction.SignalList["001"];
		public ISignal SigCustom1 => RawFunction.SignalList["002"];
		public ISignal SigCustom2 => RawFunction.SignalList["003"];

		#endregion Signals

		#region Options

		/// <summary>
		/// Each option property queries OptionManager.Instance on every access and casts with as,
		/// so an option that is missing or stored under another type comes back as null.
		/// </summary>
		public SirenStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as SirenStatus;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionString;
		/// <summary>
		/// The keys differ from the property names: ResetTimer reads "TimerReset", and SirenTimerP1
		/// to SirenTimerP3 read "TimerSiren1" to "TimerSiren3".
		/// </summary>
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt ResetTimer => OptionManager.Instance.Get(RawFunction.UId, "TimerReset")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt SirenTimerP1 => OptionManager.Instance.Get(RawFunction.UId, "TimerSiren1")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt SirenTimerP2 => OptionManager.Instance.Get(RawFunction.UId, "TimerSiren2")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt SirenTimerP3 => OptionManager.Instance.Get(RawFunction.UId, "TimerSiren3")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionInt;
		public ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionBool ForceOff => OptionManager.Instance.Get(RawFunction.UId, "ForceOff")as ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionBool;
		public SirenDiagOptions DiagOptions => OptionManager.Instance.Get(RawFunction.UId, "OptionSignalDiag") as SirenDiagOptions;
        public LocalGroupOptions LocalGroups => OptionManager.Instance.Get(RawFunction.UId, "LocalGroups") as LocalGroupOptions;
        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;

        /// <summary>
        /// Builds a new list on each call, in the order groups, commands, feedbacks; an entry is
        /// null if its option lookup returned nothing.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
		{
			return new List<LocalGroupOptions>
			{
				LocalGroups,
				LocalCommands,
				LocalFeedbacks,
            };
        }

        protected override IList<ApiElements> OnGetOptionList()
		{
			// options managed in manual mode
			IList<Note.NoteEnum> noteswrite = new List<Note.NoteEnum>();
			// These two notes go only to the Status entry below, as its last argument; every other
			// entry passes null there.
			noteswrite.Add(Note.NoteEnum.FxSirenState);
			noteswrite.Add(Note.NoteEnum.FxSirenFlag);

			// Seven options are published: Status as read-only, Action as an action with its own
			// note, and the three siren timers, ResetTimer and ForceOff as writable; Printf, Icon,
			// UserNote, DiagOptions and the local groups are not in this list.
			return new List<ApiElements>
			{
				new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteswrite),
				new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxSirenAction, "", null),
				new ApiElements(SirenTimerP1, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
				new ApiElements(SirenTimerP2, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(SirenTimerP3, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(ResetTimer, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
                new ApiElements(ForceOff, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null),
            };
		}

		#endregion

	}
}
