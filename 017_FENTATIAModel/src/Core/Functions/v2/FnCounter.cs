using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Counter function block. Every accessor below reads through RawFunction.UId, so
    /// OnSetupFunction must have run before any signal or option is used.
    /// </summary>
    public class FnCounter : FnBase
    {
        #region <--Private variables (declaration)-->

        private Function _function;
        private DynamicSettingsCounter _DynamicSettings;

        #endregion

        #region "Construction and setup"

        /// <summary>
        /// Instantiate a function of type FnCounter. 
        /// If no arguments are passed to the constructor, a new function will be instantiate. 
        /// Otherwise, if the type of the function parameter is correct, that function is used 
        /// to instantiate a clone.
        /// </summary>
        public FnCounter(IFunction fun = null, int? id = null) : base(fun, id) { }

        /// <summary>
        /// Get the base <c>IFunction</c>.
        /// </summary>
        public override IFunction RawFunction
        {
            get { return _function; }
            // The "as" cast stores null when the value is not a Function, so RawFunction then
            // returns null rather than throwing.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// Boot the <c>_function</c>.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            // _function is assigned first because every following call reaches it through
            // RawFunction, which returns this field.
            _function = Function.GetInstance("FxCounter", id, false);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnCounter);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterCustom);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterInputAdjustable);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterInputCounter);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnCounterInputAdjustableRollover);
            // Options are registered before the next call, which reads LabelUnit and Resolution
            // through OptionManager.
            CounterOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
            // This runs last because it needs both the signals created above and the stored
            // options for their unit and resolution.
            UpdateOutputSignalLabelUnitAndResolution();
        }
        #endregion

        #region "input Signals from or to an individual module cloud variable or on board"
        /// <summary>
        /// Urn of the function icon
        /// </summary>
        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // The status text is derived from the current state value held in the Status option.
            return CounterEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return CounterEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Actions for this block carry no argument.
            return ActionHelper.GetActionWithArgument(act, null);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return CounterEnum.GetActionString(0, act);
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return CounterEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return CounterEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return CounterEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return CounterEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return CounterEnum.GetDefaultLinkFeedbacks();
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // The calendar JSON is applied to the local RTC option with the Subnet command.
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.Subnet);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A missing object yields an empty action instead of null, so callers always receive
            // an instance.
            if (jo == null) return new ActionWithArgument();
            // The object is serialized back to text and deserialized into ActionWithArgument, so
            // properties absent from the JSON keep their defaults.
            var json = jo.ToString();
            return JsonConvert.DeserializeObject<ActionWithArgument>(json);
        }

        #endregion

        #region "Output signals. Re-use it"
        /// <summary>
        /// 000 Generic signal.
        /// </summary>
        public ISignal SigMain => RawFunction.SignalList["000"];
        /// <summary>
        /// 001 Status signal.
        /// </summary>
        public ISignal SigState => RawFunction.SignalList["001"];
        /// <summary>
        /// 002 Custom value signal.
        /// </summary>
        public ISignal SigCustom => RawFunction.SignalList["002"];
        /// <summary>
        /// 003 Adjustable input.
        /// </summary>
        public ISignal SigAdjustable => RawFunction.SignalList["003"];
        /// <summary>
        /// 004 Counter input.
        /// </summary>
        public ISignal SigInput => RawFunction.SignalList["004"];
        /// <summary>
        /// 005 Adjustable roll over.
        /// </summary>
        public ISignal SigAdjustableRollover => RawFunction.SignalList["005"];
        #endregion

        #region "Function options. Re-use it"
        /// <summary>
        /// Sotre the small parts of DynamicSettings that plugin use it.
        /// </summary>
        public void StoreDynamicSettings(string label, int res, double min, double max)
        {
            // Creates the cache if needed and overwrites all four fields, so later calls to
            // OnGetDynamicSettings return these values instead of the stored options.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsCounter();
            }
            _DynamicSettings.LabelUnit = label;
            _DynamicSettings.Resolution = res;
            _DynamicSettings.LimitMin = min;
            _DynamicSettings.LimitMax = max;
        }

        /// <summary>
        /// Get the base DynamicSettings.
        /// </summary>
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            // The settings are built from the stored options only on first request and then
            // cached. Later edits to LabelUnit, Resolution or the limits are not picked up here
            // unless StoreDynamicSettings replaces the values.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsCounter();
                _DynamicSettings.LabelUnit = LabelUnit.Content.Value;
                _DynamicSettings.Resolution = Resolution.Content.Value;
                _DynamicSettings.LimitMin = LimitMin.Content.Value;
                _DynamicSettings.LimitMax = LimitMax.Content.Value;
            }
            return _DynamicSettings;
        }

        /// <summary>
        /// Options that store the <see cref="CounterStatus"/> object.
        /// </summary>
        public CounterStatus Status => OptionManager.Instance.Get(RawFunction.UId, nameof(Status)) as CounterStatus;
        /// <summary>
        /// Options that store the <see cref="ActionArgument"/> object.
        /// </summary>
        public ActionArgument Action => OptionManager.Instance.Get(RawFunction.UId, nameof(Action)) as ActionArgument;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionInt"/> object.
        /// </summary>
        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, nameof(Printf)) as FunctionOptionInt;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionString"/> object.
        /// </summary>
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, nameof(Icon)) as FunctionOptionString;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionString"/> object.
        /// </summary>
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, nameof(UserNote)) as FunctionOptionString;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionString"/> object.
        /// </summary>
        public FunctionOptionString LabelUnit => OptionManager.Instance.Get(RawFunction.UId, nameof(LabelUnit)) as FunctionOptionString;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionInt"/> object.
        /// </summary>
        public FunctionOptionInt Resolution => OptionManager.Instance.Get(RawFunction.UId, nameof(Resolution)) as FunctionOptionInt;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionDouble"/> object.
        /// </summary>
        public FunctionOptionDouble LimitMax => OptionManager.Instance.Get(RawFunction.UId, nameof(LimitMax)) as FunctionOptionDouble;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionDouble"/> object.
        /// </summary>
        public FunctionOptionDouble LimitMin => OptionManager.Instance.Get(RawFunction.UId, nameof(LimitMin)) as FunctionOptionDouble;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionInt"/> object.
        /// </summary>
        public FunctionOptionInt Mode => OptionManager.Instance.Get(RawFunction.UId, nameof(Mode)) as FunctionOptionInt;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionBool"/> object.
        /// </summary>
        public FunctionOptionBool RollOver => OptionManager.Instance.Get(RawFunction.UId, nameof(RollOver)) as FunctionOptionBool;
        /// <summary>
        /// Options that store the local <see cref="RtcActivities"/> object.
        /// </summary>
        public RtcActivities RtcLocal => OptionManager.Instance.Get(RawFunction.UId, nameof(RtcLocal)) as RtcActivities;
        /// <summary>
        /// Options that store the <see cref="FunctionOptionInt"/> object.
        /// </summary>
        public FunctionOptionInt CustomOptions => OptionManager.Instance.Get(RawFunction.UId, nameof(CustomOptions)) as FunctionOptionInt;
        /// <summary>
        /// Options that store the local <see cref="LocalGroupOptions"/> object.
        /// </summary>
        public LocalGroupOptions LocalInputs => OptionManager.Instance.Get(RawFunction.UId, nameof(LocalInputs)) as LocalGroupOptions;
        /// <summary>
        /// Options that store the local <see cref="LocalGroupOptions"/> object.
        /// </summary>
        public LocalGroupOptions LocalCommands => OptionManager.Instance.Get(RawFunction.UId, nameof(LocalCommands)) as LocalGroupOptions;
        /// <summary>
        /// Options that store the local <see cref="LocalGroupOptions"/> object.
        /// </summary>
        public LocalGroupOptions LocalFeedbacks => OptionManager.Instance.Get(RawFunction.UId, nameof(LocalFeedbacks)) as LocalGroupOptions;

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // The groups are returned as inputs, then commands, then feedbacks.
            return new List<LocalGroupOptions> { LocalInputs, LocalCommands, LocalFeedbacks };
        }
        #endregion

        #region "Web API properties from NoteInfo"

        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached to the read-only Status entry only.
            IList<Note.NoteEnum> note01 = new List<Note.NoteEnum>();
            note01.Add(Note.NoteEnum.FxCounterState);
            note01.Add(Note.NoteEnum.FxCounterFlag);
            // The web interface sees only these four options: state (read-only), action, rollover
            // (writable) and the local calendar.
            var apiList = new List<ApiElements>
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", note01),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxCounterAction, "" ),
                new ApiElements(RollOver, ApiElements.ApiTypeEnum.Write),
                new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar)
            };
            return apiList;
        }

        #endregion

        #region "Edition"

        public void UpdateOutputSignalLabelUnitAndResolution()
        {
            SignalProperty op;
            // Update Main signal
            op = OptionManager.Instance.GetSignalPropertyByOwnerId(SigMain.UId);
            // A signal with no stored property is skipped and keeps whatever unit and resolution
            // it had.
            if (op != null)
            {
                op.LabelUnit.Value = LabelUnit.Content.Value;
                op.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution.Content.Value;
            }
            // Update Adjustable Output signal
            op = OptionManager.Instance.GetSignalPropertyByOwnerId(SigAdjustable.UId);
            if (op != null)
            {
                op.LabelUnit.Value = LabelUnit.Content.Value;
                op.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution.Content.Value;
            }
            // Update Input signal
            op = OptionManager.Instance.GetSignalPropertyByOwnerId(SigInput.UId);
            // Only this signal also gets a value range; the main and adjustable signals receive
            // just unit and resolution.
            if (op != null)
            {
                op.LabelUnit.Value = LabelUnit.Content.Value;
                op.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution.Content.Value;
                // The input range spans -1e15 up to 999,999,999,999,999 (1e15 minus 1), set only
                // on the counter input signal.
                op.ValueMin.Value = -1e+15;
                op.ValueMax.Value = 9.99999999999999e+14;
            }
        }
        #endregion

        #region "Overrides"

        protected override void OnValidation()
        {
            // The rollover input is shown only while rollover is enabled.
            SigAdjustableRollover.Visibility = (RollOver.Content.CurrentValue ? Visibilities.Visible : Visibilities.Hidden);
            // The counter input is shown only in Adjustable mode and is hidden in every other
            // mode.
            SigInput.Visibility = (Mode.Content.CurrentValue == ((int)CounterEnum.CounterModeEnum.Adjustable) ? Visibilities.Visible : Visibilities.Hidden);
        }

        #endregion
    }

}
