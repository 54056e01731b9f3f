/*
 * Wraps one temperature-system function: OnSetupFunction obtains the underlying Function, creates
 * its properties and seven signals, and sets up its options in the shared OptionManager. After
 * that, the signal accessors read fixed keys from the function's SignalList, and each option
 * property looks up its value by the function's UId and option name. An option property returns
 * null when the entry is missing or has another type, because each lookup uses an `as` cast. The
 * overrides answer base-class queries for the icon, live status text, state and action lists,
 * action parsing and the web API option list. A cached dynamic-settings object holds the Config
 * flags, and OnValidation rebuilds it and uses those flags to show or hide the outdoor-demand and
 * pump signals.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Signals;
using ObjectModels = FENTATIA.ObjectModel.OptionModels;
using ObjectTypes = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.Core.Functions.v2
{
    ///<summary> Function Temperature System</summary>
    public class FnTemperatureSystem : FnBase
    {
        #region Private properties
        /// <summary>
        /// Holds the concrete Function. The RawFunction setter assigns through an `as Function`
        /// cast, so an IFunction that is not a Function is stored as null. Every signal accessor
        /// and option property then throws when it reads SignalList or UId.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Lazily built cache of the config flags. OnGetDynamicSettings creates it,
        /// StoreDynamicSettings overwrites its flags, and OnValidation discards it so it is rebuilt
        /// from the Config option.
        /// </summary>
        private DynamicSettings.DynamicSettingsTemperatureSystem _DynamicSettings;
        #endregion

        #region Constructors
        ///<inheritdoc />
        public FnTemperatureSystem(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }
        #endregion

        #region Public properties

        ///<inheritdoc />
        public override IFunction RawFunction { get => _function; protected set => _function = value as Function; }
        #endregion

        #region Public SignalList accessor

        ///<inheritdoc />
        public ISignal SigState => RawFunction.SignalList["000"];
        ///<inheritdoc />
        public ISignal SigWinter => RawFunction.SignalList["001"];
        ///<inheritdoc />
        public ISignal SigSummer => RawFunction.SignalList["002"];
        ///<inheritdoc />
        public ISignal SigCustom1 => RawFunction.SignalList["003"];
        ///<inheritdoc />
        public ISignal SigTemperatureOutdoorDmd => RawFunction.SignalList["004"];
        ///<inheritdoc />
        public ISignal SigPumpHeat => RawFunction.SignalList["005"];
        ///<inheritdoc />
        public ISignal SigPumpCool => RawFunction.SignalList["006"];
        #endregion

        #region Public Options
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemStatus Status => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemStatus;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt Action => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt Printf => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionString Icon => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as ObjectModels.Functions.FunctionOptions.FunctionOptionString;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionString UserNote => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as ObjectModels.Functions.FunctionOptions.FunctionOptionString;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt Config => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Config") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.SeasontRtcParameters SeasonRtc => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SeasonRtc") as ObjectModels.Functions.FnTemperatureSystem.SeasontRtcParameters;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.AlgorithmParameters Algorithm => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Algorithm") as ObjectModels.Functions.FnTemperatureSystem.AlgorithmParameters;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.AlgorithmStatus AlgorithmStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "AlgorithmStatus") as ObjectModels.Functions.FnTemperatureSystem.AlgorithmStatus;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.PumpParameters PumpHeating => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "PumpHeating") as ObjectModels.Functions.FnTemperatureSystem.PumpParameters;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.PumpControlStatus PumpHeatingStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "PumpHeatingStatus") as ObjectModels.Functions.FnTemperatureSystem.PumpControlStatus;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.PumpParameters PumpCooling => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "PumpCooling") as ObjectModels.Functions.FnTemperatureSystem.PumpParameters;
        ///<inheritdoc />
        public ObjectModels.Functions.FnTemperatureSystem.PumpControlStatus PumpCoolingStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "PumpCoolingStatus") as ObjectModels.Functions.FnTemperatureSystem.PumpControlStatus;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt RtcAndOrAlgorithm => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RtcAndOrAlgorithm") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt TimerDisable => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.FunctionOptions.FunctionOptionInt Custom1 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Custom1") as ObjectModels.Functions.FunctionOptions.FunctionOptionInt;
        ///<inheritdoc />
        public ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalCommands => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        ///<inheritdoc />
        public ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalOutputs => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        ///<inheritdoc />
        public ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalFeedbacks => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        ///<inheritdoc />
        public ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalTemperatureZone => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalTemperatureZone") as ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        ///<inheritdoc />
        public ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalTemperature => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalTemperature") as ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        #endregion

        #region Protected Methody

        ///<inheritdoc />
        protected override IList<ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // The five local groups come back in a fixed order. An entry can be null if its option
            // was never set up under this UId, because each property resolves through an `as`
            // cast.
            return new List<ObjectModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions>
            {
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks,
                LocalTemperatureZone,
                LocalTemperature,
            };
        }

        ///<inheritdoc />
        protected override void OnSetupFunction(int? id)
        {
            // This must run first, because every following call passes RawFunction, and the option
            // lookups depend on its UId. The field is assigned directly, so the setter's cast is
            // not involved.
            _function = Function.GetInstance("FxTemperatureSystem", id, false);

            // Properties are created for the function object type before any signal is added.
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSystem);
            // These seven calls line up with the SigState through SigPumpCool accessors, which
            // read the fixed keys "000" to "006". When you add, remove or reorder a signal here,
            // check the matching accessor key.
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSystemState);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSystemWinter);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSystemSummer);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSystemCustom1);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSysTemperatureOutdoorDmd);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSysPumpHeat);
            _ = FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnTemperatureSysPumpCool);

            // Options are set up under the same UId and the same OptionManager.Instance that every
            // option property above queries. Until this has run for the current UId, those
            // properties can return null.
            ObjectModels.Functions.FnTemperatureSystem.FnTemperatureSystemOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }
        ///<inheritdoc />
        protected override string OnGetIconPath()
        {
            // Returns the raw string stored in the Icon option. If that option is absent, Icon is
            // null and this line throws.
            return Icon.Content.Value;
        }
        ///<inheritdoc />
        protected override string OnGetLiveStatusString()
        {
            // Status.State.CurrentValue is an integer state that TemperatureSystemEnum turns into
            // display text. The same enum supplies the full map of states in OnGetListState, so
            // the two stay consistent.
            return ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetStateString(Status.State.CurrentValue);
        }
        ///<inheritdoc />
        protected override IDictionary<int, string> OnGetListState()
        {
            return ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetMapState();
        }
        ///<inheritdoc />
        protected override ObjectModels.Functions.Commands.BaseAction OnGetAction(ObjectModels.Functions.Commands.BaseAction act)
        {
            // The given action is passed on unchanged to ActionHelper's integer-command
            // conversion.
            return ObjectModels.Functions.Commands.ActionHelper.GetCommandInt(act, null);
        }
        ///<inheritdoc />
        protected override string OnGetActionText(ObjectModels.Functions.Commands.BaseAction act)
        {
            // The action text is looked up in TemperatureSystemEnum, the same source as the action
            // list returned below.
            return ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetActionTxt(0, act);
        }
        ///<inheritdoc />
        protected override IDictionary<int, string> OnGetListAction()
        {
            return ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetActionList();
        }
        ///<inheritdoc />
        protected override ObjectModels.Functions.Commands.BaseAction OnGetActionFromJsonObject(Newtonsoft.Json.Linq.JObject jo)
        {
            // A null JObject yields a fresh default ActionInt instead of null. Any other object is
            // converted to its JSON string and deserialized as an ActionInt, so every payload is
            // read as an integer action.
            return (jo == null) ? new ObjectModels.Functions.Commands.ActionInt() : Newtonsoft.Json.JsonConvert.DeserializeObject<ObjectModels.Functions.Commands.ActionInt>(jo.ToString());
        }

        ///<inheritdoc />
        protected override IList<ApiElements> OnGetOptionList()
        {
            // These two notes are attached only to the Status entry below. The other entries pass
            // null for this list.
            var xNote = new List<WebApi.Note.Note.NoteEnum>
            {
                WebApi.Note.Note.NoteEnum.FxTemperatureSystemState,
                WebApi.Note.Note.NoteEnum.FxTemperatureSystemFlag,
            };

            // Read-only status entries come first, then the Action entry, then the writable
            // parameters. The labels "Heating" and "Cooling" tell apart the two entries that share
            // the PumpControlStatus type and the two that share the PumpParameters type.
            return new List<ApiElements>
            {
                new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "", xNote),
                new ApiElements(AlgorithmStatus, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "", null),
                new ApiElements(PumpHeatingStatus, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "Heating", null),
                new ApiElements(PumpCoolingStatus, ApiElements.ApiTypeEnum.ReadOnly, WebApi.Note.Note.NoteEnum.None, "Cooling", null),
                new ApiElements(Action, ApiElements.ApiTypeEnum.Action,WebApi.Note.Note.NoteEnum.FxTemperatureSystemAction,"",null),
                new ApiElements(SeasonRtc,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"",null),
                new ApiElements(Algorithm,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"",null),
                new ApiElements(PumpHeating,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"Heating",null),
                new ApiElements(PumpCooling,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"Cooling",null),

                new ApiElements(RtcAndOrAlgorithm,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"",null),
                new ApiElements(TimerDisable,ApiElements.ApiTypeEnum.Write, WebApi.Note.Note.NoteEnum.None,"",null),
            };
        }


        ///<inheritdoc />
        protected override DynamicSettings.DynamicSettingsBase OnGetDynamicSettings()
        {
            // The flags are read from the Config option only when the cache is created. Later
            // changes to Config are not seen until OnValidation clears the cache.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettings.DynamicSettingsTemperatureSystem();
                // Config.Content.Value is read here, so a missing Config option throws on the
                // first call.
                _DynamicSettings.ConfigFlags = Config.Content.Value;
            }
            return _DynamicSettings;
        }
        
        ///<summary> Dynamic settings</summary>
        public void StoreDynamicSettings(int configFlags)
        {
            // Creates the cache without reading Config, so the stored value wins over the option.
            // For example, after StoreDynamicSettings(5), OnGetDynamicSettings returns flags 5
            // until the next OnValidation, which resets them from Config.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettings.DynamicSettingsTemperatureSystem();
            }
            // The given flags replace any earlier value entirely; they are not merged with it.
            _DynamicSettings.ConfigFlags = configFlags;
        }

        ///<inheritdoc />
        protected override void OnValidation()
        {
            // Clearing the cache first makes the next call rebuild it from the Config option,
            // which discards any value set through StoreDynamicSettings.
            _DynamicSettings = null;
            // The return value is discarded, because the call is made only to fill
            // _DynamicSettings, which is read on the next line.
            _ = OnGetDynamicSettings();

            // The integer flags are cast to the ConfigFlag enum, so each bit can be tested with
            // HasFlag.
            var flg = (ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag)_DynamicSettings.ConfigFlags;

            // Each signal's visibility depends only on its own flag. HasFlag is true only when all
            // bits of that flag are set in flg. For example, if flg holds only the pump-heat bit,
            // the outdoor-demand and pump-cool signals are hidden and the pump-heat signal is
            // shown. The State, Winter, Summer and Custom1 signals are not changed here.
            SigTemperatureOutdoorDmd.Visibility = flg.HasFlag(ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.FLG_FNTEMPERATURESYSTEM_CONFIG__TEMPERATURE_OUTDOOR_DMD) ? Common.Visibilities.Visible : Common.Visibilities.NotVisible;
            SigPumpHeat.Visibility = flg.HasFlag(ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.FLG_FNTEMPERATURESYSTEM_CONFIG__PUMP_HEAT) ? Common.Visibilities.Visible : Common.Visibilities.NotVisible;
            SigPumpCool.Visibility = flg.HasFlag(ObjectModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.FLG_FNTEMPERATURESYSTEM_CONFIG__PUMP_COOL) ? Common.Visibilities.Visible : Common.Visibilities.NotVisible;
        }

        ///<inheritdoc />
        protected override void OnPostSetupFunction()
        {
        }

        #endregion
    }
}
