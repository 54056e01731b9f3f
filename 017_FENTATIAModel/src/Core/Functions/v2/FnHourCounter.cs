/*
 * Builds and exposes an hour-counter function on top of FnBase. OnSetupFunction creates the
 * underlying Function instance, its properties, five signals and the option set registered under
 * the function's UId. OnPostSetupFunction then derives the main signal's unit label, scale and
 * resolution from those options. Every option property is a fresh lookup in the shared
 * OptionManager singleton, keyed by UId and option name, so the only option data held in the
 * object is the dynamic-settings cache. State texts, action maps and default links and feedbacks
 * come from HourCounterEnum and ActionHelper, and OnGetOptionList chooses which options the web
 * API may read or write.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnHourCounter : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, filled by OnSetupFunction or by the protected setter. The
        /// setter turns any IFunction that is not a Function into null.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Lazily created cache returned by OnGetDynamicSettings; once it exists, only
        /// StoreDynamicSettings changes its values.
        /// </summary>
        private DynamicSettings.DynamicSettingsHourCounter _DynamicSettings;

        public FnHourCounter(IFunction fun = null, int? id = null) : base(fun, id) { }
        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = value as Function; }
        }
        /// <summary>
        /// Must run before any option or signal accessor is used. Those accessors all read
        /// RawFunction.UId or RawFunction.SignalList, and _function stays null until it is assigned
        /// here. The options are registered only after the signals, using the shared IdHelper and
        /// OptionManager instances.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxHourCounter", id);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnHourCounter);

            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnHourCounterMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnHourCounterState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnHourCounterWarning);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnHourCounterAlarm);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnHourCounterCustom1);

            HourCounterOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }
        /// <summary>
        /// Reads TimeUnit and Resolution, so it depends on the options registered in
        /// OnSetupFunction. When the main signal has no signal property, nothing is changed, not
        /// even the resolution.
        /// </summary>
        protected override void OnPostSetupFunction()
        {
            SignalProperty sigProp = SigMain.GetSignalProperty();
            if (sigProp != null)
            {
                // The stored int is cast straight to the enum, so UNIT_MIN and any value that
                // matches no case both land in the shared minutes branch. Each factor is one over
                // the number of seconds in the unit: with UNIT_HOUR, 7200 times 1/3600 gives 2.
                switch ((HourCounterEnum.TimeUnitEnum)TimeUnit.Content.Value)
                {
                    case HourCounterEnum.TimeUnitEnum.UNIT_MIN:
                    default:
                        sigProp.LabelUnit.Value = EngUnit.EngUnit.Instance.GetSymbol("EngTimeMin");
                        sigProp.Multiplier.Value = 1.0 / 60.0;
                        break;
                    case HourCounterEnum.TimeUnitEnum.UNIT_HOUR:
                        sigProp.LabelUnit.Value = EngUnit.EngUnit.Instance.GetSymbol("EngTimeHour");
                        sigProp.Multiplier.Value = 1.0 / 3600.0;
                        break;
                    case HourCounterEnum.TimeUnitEnum.UNIT_DAY:
                        sigProp.LabelUnit.Value = EngUnit.EngUnit.Instance.GetSymbol("EngTimeDay");
                        sigProp.Multiplier.Value = 1.0 / 86400.0;
                        break;
                    case HourCounterEnum.TimeUnitEnum.UNIT_SEC:
                        sigProp.LabelUnit.Value = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec");
                        sigProp.Multiplier.Value = 1.0;
                        break;
                }

                // The integer option value is cast directly into the common resolution enum, with
                // no range check.
                sigProp.Resolution.Value = (FENTATIA.Common.Resolution.ResolutionEnum)Resolution.Content.Value;
            }
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }
        protected override string OnGetLiveStatusString()
        {
            return HourCounterEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return HourCounterEnum.GetMapState();
        }
        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetActionWithArgument(act);
        }
        protected override string OnGetActionText(BaseAction act)
        {
            return HourCounterEnum.GetActionString(0, act);
        }
        protected override IDictionary<int, string> OnGetListAction()
        {
            return HourCounterEnum.GetMapAction(2);
        }
        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return HourCounterEnum.GeDefaultLinkCommandPush();
        }
        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return HourCounterEnum.GeDefaultLinkCommandSwitch();
        }
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return HourCounterEnum.GeDefaultLinkCommandValue();
        }
        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return HourCounterEnum.GeDefaultLinkOutputDigital();
        }
        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return HourCounterEnum.GetDefaultLinkFeedbacks();
        }

        /// <summary>
        /// A null object gives an empty ActionWithArgument without calling the deserializer.
        /// Otherwise the JObject is written back to text and parsed into an ActionWithArgument, so
        /// fields missing from the JSON keep their defaults.
        /// </summary>
        protected override BaseAction OnGetActionFromJsonObject(Newtonsoft.Json.Linq.JObject jo)
        {
            if (jo == null)
            {
                return new ActionWithArgument();
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ActionWithArgument>(jo.ToString());
        }

        /// <summary>
        /// Each accessor indexes the signal list by a fixed key on every call. OnPostSetupFunction
        /// relies on the "000" key to reach the main signal.
        /// </summary>
        public ISignal SigMain { get { return RawFunction.SignalList["000"]; } }
        public ISignal SigState { get { return RawFunction.SignalList["001"]; } }
        public ISignal SigWarning { get { return RawFunction.SignalList["002"]; } }
        public ISignal SigAlarm { get { return RawFunction.SignalList["003"]; } }
        public ISignal SigCustom1 { get { return RawFunction.SignalList["004"]; } }

        /// <summary>
        /// Overwrites every field of the cached settings, creating the object on first use.
        /// LimitMin is always reset to 0.0, and the label is derived from timeUnit, so callers pass
        /// only the unit code.
        /// </summary>
        public void StoreDynamicSettings(int timeUnit, int res, double max, int inputMode)
        {
            if(_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettings.DynamicSettingsHourCounter();
            }
            _DynamicSettings.TimeUnit = timeUnit;
            _DynamicSettings.LabelUnit = HourCounterEnum.GetLabelUnit(timeUnit);
            _DynamicSettings.Resolution = res;
            _DynamicSettings.LimitMin = 0.0;
            _DynamicSettings.LimitMax = max;
            _DynamicSettings.InputMode = inputMode;
        }

        /// <summary>
        /// Fills the cache from the current options only when nothing is cached yet. After that,
        /// including after StoreDynamicSettings, the same object is returned, and later edits to
        /// the options do not reach it.
        /// </summary>
        protected override DynamicSettings.DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettings.DynamicSettingsHourCounter();
                _DynamicSettings.TimeUnit = TimeUnit.Content.Value;
                _DynamicSettings.LabelUnit = HourCounterEnum.GetLabelUnit(TimeUnit.Content.Value);
                _DynamicSettings.Resolution = Resolution.Content.Value;
                _DynamicSettings.LimitMin = 0;
                _DynamicSettings.LimitMax = LimitMax.Content.Value;
                _DynamicSettings.InputMode = InputMode.Content.Value;
            }
            return _DynamicSettings;
        }

        /// <summary>
        /// Every option accessor queries OptionManager by UId and name on each call; the as cast
        /// yields null when the stored option has a different type.
        /// </summary>
        public HourCounterStatus Status { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as HourCounterStatus; } }
        public ActionArgument Action { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as ActionArgument; } }
        public FunctionOptionInt Printf { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; } }

        public FunctionOptionString Icon { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; } }
        public FunctionOptionString UserNote { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; } }
        public FunctionOptionString TitleAlarm { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TitleAlarm") as FunctionOptionString; } }

        public FunctionOptionInt TimeUnit { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimeUnit") as FunctionOptionInt; } }
        public FunctionOptionInt Resolution { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Resolution") as FunctionOptionInt; } }
        public FunctionOptionDouble LimitMax { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LimitMax") as FunctionOptionDouble; } }
        public FunctionOptionDouble WarningLimit { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "WarningLimit") as FunctionOptionDouble; } }
        public FunctionOptionDouble AlarmLimit { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "AlarmLimit") as FunctionOptionDouble; } }
        
        //option Generic
        public FunctionOptionInt InputMode { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "InputMode") as FunctionOptionInt; } }
        
        //option Specific (in this function)
        public FunctionOptionInt CustomOptions { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt; } }

        //link
        public LocalGroupOptions LocalAlarms { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalAlarms") as LocalGroupOptions; } }
        public LocalGroupOptions LocalCommands { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions; } }
        public LocalGroupOptions LocalOutputs { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions; } }
        public LocalGroupOptions LocalFeedbacks { get { return Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; } }

        /// <summary>
        /// Builds a fresh list on each call, always in the order alarms, commands, outputs,
        /// feedbacks. A group whose lookup yields null stays in the list as a null entry.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<LocalGroupOptions>
            {
                LocalAlarms,
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks,
            };
        }

        /// <summary>
        /// Publishes only four options: Status as read-only with its state and flag notes, Action
        /// as the command entry, and the two limits as writable. All other options stay off the API
        /// list.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            var NoteList1 = new List<WebApi.Note.Note.NoteEnum>();
            NoteList1.Add(WebApi.Note.Note.NoteEnum.FxHourCounterState);
            NoteList1.Add(WebApi.Note.Note.NoteEnum.FxHourCounterFlag);

            var ret = new List<ApiElements>();
            ret.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "", NoteList1));
            ret.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, WebApi.Note.Note.NoteEnum.FxHourCounterAction, ""));
            ret.Add(new ApiElements(WarningLimit, ApiElements.ApiTypeEnum.Write));
            ret.Add(new ApiElements(AlarmLimit, ApiElements.ApiTypeEnum.Write));
            return ret;
        }
    }
}
