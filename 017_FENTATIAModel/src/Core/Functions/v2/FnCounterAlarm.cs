/*
 * Wraps a counter-alarm function. Setup fetches the underlying Function by type name and id,
 * creates its properties and nine signals, then registers its options under the function's UId.
 * Signals are read back by fixed three-digit keys in SignalList. Option wrappers look up each
 * option by that UId and a name in OptionManager.Instance on every access. Dynamic settings sit in
 * one cached object: the first read seeds it from the current options, and StoreDynamicSettings
 * overwrites it with values from field packets. OnGetOptionList picks which options the web API
 * sees and how each may be accessed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.Parameters.v2;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Counter Alarm Function
    /// </summary>
    public class FnCounterAlarm : FnBase
    {
        /// <summary>
        /// Backing field for RawFunction. The setter casts with as, so assigning an IFunction that
        /// is not a Function leaves this null.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Cached dynamic settings, null until OnGetDynamicSettings or StoreDynamicSettings first
        /// runs. Once built it is never rebuilt from the options, only overwritten field by field.
        /// </summary>
        private DynamicSettingsCounterAlarm _DynamicSettings;

        /// <summary>
        /// Both arguments are optional and are forwarded unchanged to FnBase.
        /// </summary>
        public FnCounterAlarm(IFunction fun = null, int? id = null) : base(fun, id) { }

        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = (value as Function); }
        }

        protected override void OnSetupFunction(int? id)
        {
            // Must run first, because every helper call below reads RawFunction, which returns
            // this field.
            _function = Function.GetInstance("FxCounterAlarm", id, false);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarm);
            // The nine signals are created in the same order in which the Sig* properties below
            // read keys 000 to 008, State first and Custom1 last. Keep the two lists aligned when
            // adding a signal.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmCountValue);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmCountDelta);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmTime);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmWarning);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmAlarm);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmInputAlarm);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmEnable);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterAlarmCustom1);

            // Options are registered under RawFunction.UId, the same key every option wrapper
            // uses. Before this call those wrappers return null.
            CounterAlarmOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Reads the Icon option's current value. If the option was never registered, Icon is
            // null and this throws.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Maps the Status option's current state value to its display string.
            return CounterAlarmEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            // Returns the map from state code to state name that CounterAlarmEnum defines.
            return CounterAlarmEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Delegates to the counter-alarm action builder, passing null as its second argument.
            return ActionHelper.GetActionCounterAlarm(act, null);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // Passes 0 as the first argument, together with the action, to build its text.
            return CounterAlarmEnum.GetActionString(0, act);
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // Applies the calendar JSON to the RtcLocal option, using the Calendar command.
            RtcHelper.UpdaleLocalCalendar(RtcLocal,
                                          json,
                                          RtcHelper.CmdEnum.Calendar);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null JObject yields a default ActionAlarmCounter rather than null. Otherwise the
            // object is serialized back to text and deserialized with Json.NET into the concrete
            // action type.
            if (jo == null) return new ActionAlarmCounter();
            return JsonConvert.DeserializeObject<ActionAlarmCounter>(jo.ToString());
        }

        #region Signals
        /// <summary>
        /// Each signal property indexes SignalList on every access with the key of its creation
        /// slot. Nothing is cached here.
        /// </summary>
        public ISignal SigState { get { return RawFunction.SignalList["000"]; } }
        public ISignal SigCountValue { get { return RawFunction.SignalList["001"]; } }
        public ISignal SigCountDelta { get { return RawFunction.SignalList["002"]; } }
        public ISignal SigTime { get { return RawFunction.SignalList["003"]; } }
        public ISignal SigWarning { get { return RawFunction.SignalList["004"]; } }
        public ISignal SigAlarm { get { return RawFunction.SignalList["005"]; } }
        public ISignal SigAlarmInput { get { return RawFunction.SignalList["006"]; } }
        public ISignal SigEnable { get { return RawFunction.SignalList["007"]; } }
        // Custom options
        public ISignal SigCustom1 { get { return RawFunction.SignalList["008"]; } }
        #endregion Signals

        #region Method to store dynamic settings received from field
        /// <summary>
        /// Store the Dynamic setting extracted from packets
        /// </summary>
        public void StoreDynamicSettings(int mode,
                                         string cUnit,
                                         int cRes,
                                         double cMax,
                                         double cMin,
                                         int tUnit,
                                         int tRes,
                                         double tMax,
                                         double tMin,
                                         int iUnit)
        {
            // Seeds the cache from the options only to make sure the object exists; the return
            // value is not needed because the field is set. Every property set during seeding is
            // overwritten below.
            if (_DynamicSettings == null)
            {
                OnGetDynamicSettings();
            }

            // Count settings are copied exactly as they were parsed from the packet.
            _DynamicSettings.Mode = mode;
            _DynamicSettings.CountUnit = cUnit;
            _DynamicSettings.Resolution = cRes;
            _DynamicSettings.LimitCountMax = cMax;
            _DynamicSettings.LimitCountMin = cMin;

            _DynamicSettings.TimeUnit = tUnit;
            // The label is derived from the unit code, so it always matches the unit just stored,
            // never an older one.
            _DynamicSettings.TimeLabel = CounterAlarmEnum.GetLabelUnit(tUnit);
            _DynamicSettings.TimeResolution = tRes;
            _DynamicSettings.LimitTimeMax = tMax;
            _DynamicSettings.LimitTimeMin = tMin;

            // The inactivity label is recomputed from iUnit in the same way as the time label.
            _DynamicSettings.InactivityUnit = iUnit;
            _DynamicSettings.InactivityLabel = CounterAlarmEnum.GetLabelUnit(iUnit);
        }

        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            // Lazy build: only the first call reads the options. Later option edits do not reach
            // this cache; only StoreDynamicSettings changes it.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsCounterAlarm();
                // Each value comes from an option's Content.Value. Because the wrappers use as, a
                // missing or differently typed option throws here.
                _DynamicSettings.Mode = ControlMode.Content.Value;
                _DynamicSettings.CountUnit = CountLabel.Content.Value;
                _DynamicSettings.Resolution = CountResolution.Content.Value;
                _DynamicSettings.LimitCountMax = CountMax.Content.Value;
                _DynamicSettings.LimitCountMin = CountMin.Content.Value;

                _DynamicSettings.TimeUnit = TimeUnit.Content.Value;
                // The time label is derived from the TimeUnit option's code, the same way
                // StoreDynamicSettings derives it from tUnit.
                _DynamicSettings.TimeLabel = CounterAlarmEnum.GetLabelUnit(TimeUnit.Content.Value);
                _DynamicSettings.TimeResolution = TimeResolution.Content.Value;
                _DynamicSettings.LimitTimeMax = TimeMax.Content.Value;
                _DynamicSettings.LimitTimeMin = TimeMin.Content.Value;

                _DynamicSettings.InactivityUnit = InactivityUnit.Content.Value;
                _DynamicSettings.InactivityLabel = CounterAlarmEnum.GetLabelUnit(InactivityUnit.Content.Value);
            }

            return _DynamicSettings;
        }
        #endregion Method to store dynamic settings received from field

        #region Option Wrappers
        /// <summary>
        /// Each wrapper does a fresh lookup by UId and name. as returns null if the option is
        /// absent or of another type, so callers that dereference must expect setup to have run.
        /// </summary>
        public CounterAlarmStatus Status { get { return OptionManager.Instance.Get(RawFunction.UId, "Status") as CounterAlarmStatus; } }
        public CounterAlarmAction Action { get { return OptionManager.Instance.Get(RawFunction.UId, "Action") as CounterAlarmAction; } }
        public FunctionOptionInt Printf { get { return OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; } }
        public FunctionOptionString Icon { get { return OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; } }
        public FunctionOptionString UserNote { get { return OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; } }
        public FunctionOptionString CountLabel { get { return OptionManager.Instance.Get(RawFunction.UId, "CountLabel") as FunctionOptionString; } }
        public FunctionOptionInt CountResolution { get { return OptionManager.Instance.Get(RawFunction.UId, "CountResolution") as FunctionOptionInt; } }
        public FunctionOptionInt TimeUnit { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeUnit") as FunctionOptionInt; } }
        public FunctionOptionInt TimeResolution { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeResolution") as FunctionOptionInt; } }
        public FunctionOptionInt ControlMode { get { return OptionManager.Instance.Get(RawFunction.UId, "ControlMode") as FunctionOptionInt; } }
        public FunctionOptionString TitleAlarm { get { return OptionManager.Instance.Get(RawFunction.UId, "TitleAlarm") as FunctionOptionString; } }
        public FunctionOptionDouble CountMax { get { return OptionManager.Instance.Get(RawFunction.UId, "CountMax") as FunctionOptionDouble; } }
        public FunctionOptionDouble CountMin { get { return OptionManager.Instance.Get(RawFunction.UId, "CountMin") as FunctionOptionDouble; } }
        public FunctionOptionDouble TimeMax { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeMax") as FunctionOptionDouble; } }
        public FunctionOptionDouble TimeMin { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeMin") as FunctionOptionDouble; } }
        public FunctionOptionDouble CountAlarm { get { return OptionManager.Instance.Get(RawFunction.UId, "CountAlarm") as FunctionOptionDouble; } }
        public FunctionOptionDouble TimeAlarm { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeAlarm") as FunctionOptionDouble; } }
        public FunctionOptionDouble CountWarning { get { return OptionManager.Instance.Get(RawFunction.UId, "CountWarning") as FunctionOptionDouble; } }
        public FunctionOptionDouble TimeWarning { get { return OptionManager.Instance.Get(RawFunction.UId, "TimeWarning") as FunctionOptionDouble; } }
        public FunctionOptionInt InactivityUnit { get { return OptionManager.Instance.Get(RawFunction.UId, "InactivityUnit") as FunctionOptionInt; } }
        public FunctionOptionDouble InactivityThres { get { return OptionManager.Instance.Get(RawFunction.UId, "InactivityThres") as FunctionOptionDouble; } }
        public FunctionOptionBool StopWhenAlarm { get { return OptionManager.Instance.Get(RawFunction.UId, "StopWhenAlarm") as FunctionOptionBool; } }
        public FunctionOptionBool StartWhenAck { get { return OptionManager.Instance.Get(RawFunction.UId, "StartWhenAck") as FunctionOptionBool; } }
        public FunctionOptionInt CustomOptions { get { return OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt; } }
        /// <summary>
        /// Looked up like the others but typed as TimedAlgorithmParameters rather than a
        /// FunctionOption class.
        /// </summary>
        public TimedAlgorithmParameters TimedAlgorithm { get { return OptionManager.Instance.Get(RawFunction.UId, "TimedAlgorithm") as TimedAlgorithmParameters; } }

        /// <summary>
        /// RtcLocal is the option OnUpdateLocalCalendar writes and the one exposed to the API as
        /// the calendar entry.
        /// </summary>
        public RtcActivities RtcLocal { get { return OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities; } }
        public LocalGroupOptions LocalInputs { get { return OptionManager.Instance.Get(RawFunction.UId, "LocalInputs") as LocalGroupOptions; } }
        public LocalGroupOptions LocalCommands { get { return OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions; } }
        public LocalGroupOptions LocalOutputs { get { return OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions; } }
        public LocalGroupOptions LocalFeedbacks { get { return OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; } }
        #endregion Option Wrappers

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // Builds a new list on each call, in the order inputs, commands, outputs, feedbacks.
            // An entry is null if its option is missing.
            return new List<LocalGroupOptions>() {
                LocalInputs,
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks
            };
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached only to the Status entry.
            IList<Note.NoteEnum> notes = new List<Note.NoteEnum>();
            notes.Add(Note.NoteEnum.FxCounterAlarmState);
            notes.Add(Note.NoteEnum.FxCounterAlarmFlag);

            List<ApiElements> list = new List<ApiElements>();

            // Status is exposed read-only and carries both notes. Action gets its own note and the
            // Action access type.
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", notes));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxCounterAlarmAction, "", null));
            // The warning and alarm thresholds for count and time, the inactivity threshold and
            // the two stop/start flags are writable, with no notes.
            list.Add(new ApiElements(CountWarning, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(CountAlarm, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(TimeWarning, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(TimeAlarm, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(InactivityThres, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(StopWhenAlarm, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            list.Add(new ApiElements(StartWhenAck, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            // The local RTC activities are exposed with the Calendar access type.
            list.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar, Note.NoteEnum.None, "", null));

            // The list always holds the same ten entries in this order. Other options such as Icon
            // or CountMax are not exposed.
            return list;
        }
    }
}
