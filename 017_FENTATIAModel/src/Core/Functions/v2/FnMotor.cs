/*
 * Models a motor function as an FnBase subclass, with its options, signals, live state, actions
 * and API exposure. OnSetupFunction creates the underlying "FxMotor" Function, its properties and
 * seven signals, then registers the option set under the function's UId. Every option property
 * afterwards looks itself up in the OptionManager singleton by that UId and a string key, so setup
 * has to have run before any of them is read. A lazily built DynamicSettingsBlinds object caches
 * ConfigFlags; StoreDynamicSettings can overwrite it, and OnGetActionText reads it. State text,
 * action maps, default links, calendar updates and action parsing are delegated to MotorEnum,
 * ActionHelper, RtcHelper and Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Motor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Rain;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnMotor : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; it only ever holds a Function, because the setter casts
        /// with as.
        /// </summary>
        Function _function;
        #region constructor

        /// <summary>
        /// Both arguments are optional and are handed unchanged to FnBase.
        /// </summary>
        public FnMotor(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // The as cast means an IFunction that is not a Function is stored as null rather than
            // rejected.
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id = null)
        {
            // This must come first: every later call in this method goes through RawFunction,
            // which returns this field.
            _function = Function.GetInstance("FxMotor", id, false);
            FunHelper.CreateFunctionProperties(RawFunction, ObjEnum.FnMotor);
            // Seven signals are created in a fixed sequence, and the Sig* properties below read
            // SignalList keys "000" through "006" in that same sequence; keep the two lists
            // aligned when adding or reordering signals.
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorMovement);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorMovement0);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorMovement100);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorPosition);
            FunHelper.CreateFunctionSignal(RawFunction, ObjEnum.FnMotorTilt);

            // Registers the options that all the getter properties fetch by RawFunction.UId; a
            // getter read before this call finds nothing to return.
            MotorOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
          
        }

        protected override string OnGetIconPath()
        {
            // Returns the stored value of the Icon option, so the icon path depends on the option
            // registered during setup.
            return Icon.Content.Value;
        }

        #endregion
        #region signal objects

        public Core.Signals.ISignal SigState
        {
            get { return RawFunction.SignalList["000"]; }
        }
        public Core.Signals.ISignal SigMovement
        {
            get { return RawFunction.SignalList["001"]; }
        }
        public Core.Signals.ISignal SigMovement0
        {
            get { return RawFunction.SignalList["002"]; }
        }
        public Core.Signals.ISignal SigMovement100
        {
            get { return RawFunction.SignalList["003"]; }
        }
        public Core.Signals.ISignal SigCustom1
        {
            get { return RawFunction.SignalList["004"]; }
        }
        public Core.Signals.ISignal SigPosition
        {
            get { return RawFunction.SignalList["005"]; }
        }
        public Core.Signals.ISignal SigTilt
        {
            get { return RawFunction.SignalList["006"]; }
        }

        /// <summary>
        /// Only the tilt signal's visibility depends on configuration; the other six signals are
        /// left as they are.
        /// </summary>
        protected override void OnValidation()
        {
            // Tests bit value 2 of ConfigFlags: flags 3 gives 3 & 2 = 2, so tilt is enabled; flags
            // 5 gives 5 & 2 = 0, so tilt is disabled.
            var istilt = ((ConfigFlags.Content.Value & 2) > 0);
            SigTilt.Visibility = istilt ? Common.Visibilities.Enable : Common.Visibilities.Disable;
        }

        #endregion

         #region dynamic settings
        /// <summary>
        /// Ensures the cache exists, which first seeds it from the ConfigFlags option, then
        /// overwrites that seed with the caller's value.
        /// </summary>
        public void StoreDynamicSettings(int configFlags)
        {
            if (_dynamicSettings == null)
                OnGetDynamicSettings();
            _dynamicSettings.ConfigFlags = configFlags;
        }

        /// <summary>
        /// Created on first request and reused afterwards; StoreDynamicSettings and OnGetActionText
        /// both work on this one instance.
        /// </summary>
        DynamicSettingsBlinds _dynamicSettings;
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_dynamicSettings == null)
            {
                _dynamicSettings = new DynamicSettingsBlinds();
                // The option value is copied only when the cache is first built; later changes to
                // the ConfigFlags option reach it only through StoreDynamicSettings.
                _dynamicSettings.ConfigFlags = ConfigFlags.Content.Value;
            }
            return _dynamicSettings;
        }

        #endregion

        #region state

        protected override string OnGetLiveStatusString()
        {
            // Maps the current raw state value of the Status option to display text through
            // MotorEnum.
            return MotorEnum.GetStateString(Status.State.CurrentValue);
        }
        /// <summary>
        /// The state map comes entirely from MotorEnum; this class adds no entries.
        /// </summary>
        protected override IDictionary<int,string> OnGetListState()
        {
            return MotorEnum.GetMapState();
        }
      

        #endregion
        #region action
        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Delegates to the blinds action helper, passing null as the second argument.
            return ActionHelper.GetActionBlinds(act, null);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // Called only so that _dynamicSettings exists before the next line reads it; the
            // return value is not used.
            OnGetDynamicSettings();      
            // Action text depends on the cached ConfigFlags, not on the live option, so the same
            // action can read differently once StoreDynamicSettings has changed the cache.
            return MotorEnum.GetActionTxt(act, _dynamicSettings.ConfigFlags);
        }

        protected override IDictionary<int,string>  OnGetListAction()
        {
            return MotorEnum.GetActionMap();
        }
        #endregion
        #region getter functions

        /// <summary>
        /// Each option getter fetches afresh from OptionManager on every access and caches nothing;
        /// the as cast yields null if the key is absent or holds another type.
        /// </summary>
        public MotorStatus Status
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Status") as MotorStatus; }
        }
        public MotorAction Action
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Action") as MotorAction; }
        }
        public MotorAction ActionBasicSupport
        {
            // The lookup key is "SupportBasicAction", not the property name, so searches by
            // property name will not find where the option is defined.
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "SupportBasicAction") as MotorAction; }
        }
        public MotorAction ActionDigitalAutomationSupport
        {
            // Looked up under the key "SupportDigitalAutomationAction".
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "SupportDigitalAutomationAction") as MotorAction; }
        }
        public MotorAction ActionDisableSupport
        {
            // Looked up under the key "SupportDisableAction".
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "SupportDisableAction") as MotorAction; }
        }
        public FunctionOptionInt Printf
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Printf") as FunctionOptionInt; }
        }
        public FunctionOptionString Icon
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Icon") as FunctionOptionString; }
        }
        public FunctionOptionString UserNote
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "UserNote") as FunctionOptionString; }
        }
        public FunctionOptionInt ConfigFlags
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "ConfigFlags") as FunctionOptionInt; }
        }
        public FunctionOptionString Title0
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Title0") as FunctionOptionString; }
        }
        public FunctionOptionString Title100
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Title100") as FunctionOptionString; }
        }

        public MotorSettings MotorSettings
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "MotorSettings") as MotorSettings; }
        }
        public MotorModule MotorModule
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "MotorModule") as MotorModule; }
        }
        public WindControl WindControl
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "WindControl") as WindControl; }
        }
        public WindStatus WindStatus
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "WindStatus") as WindStatus; }
        }

        public LightControl LightControl
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LightControl") as LightControl; }
        }
        public LightStatus LightStatus
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LightStatus") as LightStatus; }
        }

        public TemperatureControl TemperatureControl
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TemperatureControl") as TemperatureControl; }
        }
        public TemperatureStatus TemperatureStatus
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TemperatureStatus") as TemperatureStatus; }
        }

        public RainControl RainControl
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "RainControl") as RainControl; }
        }
        public RainStatus RainStatus
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "RainStatus") as RainStatus; }
        }

        public AnalogControl AnalogControl
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "AnalogControl") as AnalogControl; }
        }
        public AnalogStatus AnalogStatus
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "AnalogStatus") as AnalogStatus; }
        }
        public ParameterAnalogInput AnalogInput
        {
            // The property is named AnalogInput but reads the key "ParameterAnalogInput".
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "ParameterAnalogInput") as ParameterAnalogInput; }
        }
        public FunctionOptionInt TimerDisable
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TimerDisable") as FunctionOptionInt; }
        }
        public RtcActivities RtcLocal
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "RtcLocal") as RtcActivities; }
        }

        public FunctionOptionInt CustomOptions
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "CustomOptions") as FunctionOptionInt; }
        }
        public LocalGroupOptions LocalCommands
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalCommands") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalOutputs
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalOutputs") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalFeedbacks
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalWind
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalWind") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalDayLight
        {
            // The property is named LocalDayLight but reads the key "LocalLight".
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalLight") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalTemperature
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalTemperature") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalRain
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalRain") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalAnalog
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalAnalog") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalAnalogInput
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalAnalogInput") as LocalGroupOptions; }
        }

        public LocalGroupOptions LocalMotorSignal
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalMotorSignal") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalMotorModule
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalMotorModule") as LocalGroupOptions; }
        }     
        public LocalGroupOptions LocalEmergency
        {
            get { return Model.Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalEmergency") as LocalGroupOptions; }
        }
        #endregion

        #region local commands output links
        /// <summary>
        /// Returns twelve signal groups in a fixed order, built anew on each call; a group whose
        /// option lookup failed appears as a null entry rather than being skipped.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<LocalGroupOptions>()
            {
                LocalCommands, LocalOutputs, LocalFeedbacks, LocalWind, LocalDayLight, LocalTemperature, LocalRain,
                LocalAnalog, LocalAnalogInput, LocalMotorSignal,LocalMotorModule, LocalEmergency
            };
        }
        #endregion
        #region api
            /// <summary>
            /// Builds the options exposed through the API: the status and the five sensor statuses
            /// are read-only, Action is an action entry, MotorSettings and TimerDisable are
            /// writable, and RtcLocal is a calendar entry.
            /// </summary>
            protected override IList<ApiElements> OnGetOptionList()
            {
                // These two notes are attached only to the Status entry, in addition to its
                // Note.NoteEnum.None primary note and empty string argument.
                var notes = new List<Note.NoteEnum>();
                notes.Add(Note.NoteEnum.FxMotorState);
                notes.Add(Note.NoteEnum.FxMotorFlags);

                // The control options, the support actions, the configuration and title options
                // and the local groups are not included, so they are not part of this list.
                var listStatus = new List<ApiElements>()
                {
                    new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", notes),
                    new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxMotorAction),
                    new ApiElements(LightStatus, ApiElements.ApiTypeEnum.ReadOnly),
                    new ApiElements(WindStatus, ApiElements.ApiTypeEnum.ReadOnly),
                    new ApiElements(TemperatureStatus, ApiElements.ApiTypeEnum.ReadOnly),
                    new ApiElements(RainStatus, ApiElements.ApiTypeEnum.ReadOnly),
                    new ApiElements(AnalogStatus, ApiElements.ApiTypeEnum.ReadOnly),

                    new ApiElements(MotorSettings, ApiElements.ApiTypeEnum.Write),
                    new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write),
                    new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar)
                };

                return listStatus;
            }
            /// <summary>
            /// Both default command links, push and switch, come straight from MotorEnum.
            /// </summary>
            protected override BaseLink OnGeDefaultLinkCommandPush()
            {
                return MotorEnum.OnGeDefaultLinkCommandPush();
            }
            protected override BaseLink OnGeDefaultLinkCommandSwitch()
            {
                return MotorEnum.OnGeDefaultLinkCommandSwitch();
            }
        /// <summary>
        /// Passes the calendar JSON and the RtcLocal option to RtcHelper, tagged with the FxMotor
        /// command kind, which matches the "FxMotor" name used in setup.
        /// </summary>
        protected override void OnUpdateLocalCalendar(string json)
        {
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.FxMotor);
        }

        /// <summary>
        /// The default value-command link also comes from MotorEnum.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return MotorEnum.GeDefaultLinkCommandValue();
        }
        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A missing JSON object yields a default ActionMotor instead of null, so callers
            // always receive an action.
            if (jo == null)
                return new ActionMotor();
            // Round-trips through a string so that Newtonsoft.Json binds the JObject to
            // ActionMotor; under default settings, JSON members that ActionMotor lacks are
            // ignored.
            var act = JsonConvert.DeserializeObject<ActionMotor>(jo.ToString());
            return act;
        }
        #endregion
    }
}
