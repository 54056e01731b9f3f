/*
 * Wraps one smart light function in the project model and adapts the generic FnBase hooks to it.
 * Setup gets or creates the underlying Function and gives it its properties and eight signals. It
 * then registers options under the function's UId, and almost every property below reads those
 * options back from the OptionManager. A lazily built cache of dynamic settings (work mode flags
 * and the colour temperature range) drives the action text, the default link commands and
 * validation. Validation rebuilds that cache and shows or deletes signals according to the work
 * mode bits. OnGetOptionList publishes the status options as read-only and the configuration
 * options as writable API elements.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Every option accessor goes through RawFunction.UId, so OnSetupFunction, or a base
    /// constructor given an existing function, must have set _function before any of them is read.
    /// </summary>
    public class FnSmartLight : FnBase
    {
        /// <summary>
        /// Typed backing store for RawFunction; the setter casts with as, so assigning an IFunction
        /// that is not a Function stores null and later UId lookups throw.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Cache of work mode and colour temperature limits. Null means it is rebuilt from the
        /// options on the next OnGetDynamicSettings call, and OnValidation forces that by clearing
        /// it.
        /// </summary>
        private DynamicSettingsSmartLight _dynamicSettings;

        /// <summary>
        /// Both arguments are optional and go straight to FnBase, which decides whether to wrap fun
        /// or set up a new function with id.
        /// </summary>
        public FnSmartLight(IFunction fun = null, int? id = null) : base(fun, id) { }

        public override IFunction RawFunction
        {
            get => _function;
            protected set => _function = value as Function;
        }

        /// <summary>
        /// The Function is assigned first because every later step needs RawFunction or its UId.
        /// SetupOptions registers the option objects that all the option accessors look up by key,
        /// so those accessors return null until this has run.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxSmartLight", id, false);
            FunHelper.CreateFunctionProperties(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLight);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightMain);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightState);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightLevel);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightTc);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightLux);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightPresence);
            FunHelper.CreateFunctionSignal(RawFunction, FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.FnSmartLightDiag);
            FnSmartLightOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), FENTATIA.Model.Parameters.v2.OptionManager.Instance);
        }
        /// <summary>
        /// Returns the stored icon option's content directly; if the Icon option is absent, the as
        /// cast gives null and this throws.
        /// </summary>
        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        /// <summary>
        /// Turns the current numeric state of the Status option into display text through
        /// SmartLightEnum.
        /// </summary>
        protected override string OnGetLiveStatusString()
        {
            return SmartLightEnum.GetStateString(Status.State.CurrentValue);
        }

        /// <summary>
        /// Builds the dynamic settings cache as a side effect and discards the return value; the
        /// state list itself comes from SmartLightEnum without any work mode input.
        /// </summary>
        protected override IDictionary<int, string> OnGetListState()
        {
            OnGetDynamicSettings();
            return SmartLightEnum.GetStates();
        }

        /// <summary>
        /// Delegates the mapping to ActionHelper, passing null as its second argument.
        /// </summary>
        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetActionSmartLight(act, null);
        }
        /// <summary>
        /// The command text depends on the work mode, so the same action can read differently for
        /// different configurations. Empty text is returned when the settings are not the smart
        /// light type.
        /// </summary>
        protected override string OnGetActionText(BaseAction act)
        {
            if (!(OnGetDynamicSettings() is DynamicSettingsSmartLight ds))
                return string.Empty;
            return SmartLightEnum.GetCommandText(act, ds.WorkMode);

        }

        /// <summary>
        /// Passes the calendar JSON to RtcHelper with the smart light command, so the update is
        /// applied to the RtcLocal option.
        /// </summary>
        protected override void OnUpdateLocalCalendar(string json)
        {
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.SetTimeValueRtcActivitiesSmartLight);
        }

        /// <summary>
        /// The OnGetDynamicSettings call guarantees _dynamicSettings is non-null before WorkMode is
        /// dereferenced. The default push link is chosen per work mode.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            OnGetDynamicSettings();
            return SmartLightEnum.GeDefaultLinkCommandPush(_dynamicSettings.WorkMode);
        }
        /// <summary>
        /// Same pattern as the push link: build the cache if needed, then pick the default switch
        /// link for the current work mode.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            OnGetDynamicSettings();
            return SmartLightEnum.GeDefaultLinkCommandSwitch(_dynamicSettings.WorkMode);
        }
        /// <summary>
        /// Same pattern again for the default value link; removing the OnGetDynamicSettings call
        /// would throw when the cache has not been built yet.
        /// </summary>
        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            OnGetDynamicSettings();
            return SmartLightEnum.GeDefaultLinkCommandValue(_dynamicSettings.WorkMode);
        }

        /// <summary>
        /// Unlike the command links, the default feedbacks do not depend on the work mode.
        /// </summary>
        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetDefaultLinkFeedbacks();
        }

        /// <summary>
        /// Creates the live command on first use and stores it on RawFunction, so later calls
        /// return and mutate the same object.
        /// </summary>
        protected override BaseAction OnGetLiveCmd()
        {
            if (RawFunction.LiveCmd == null)
                RawFunction.LiveCmd = new FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight();
            return RawFunction.LiveCmd;
        }

        /// <summary>
        /// A null object yields a fresh default action. Otherwise the JObject is serialised to text
        /// and deserialised as ActionSmartLight, and malformed content makes JsonConvert throw.
        /// </summary>
        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            if (jo == null)
                return new FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight();
            else
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight>(jo.ToString());
            }
        }
        
        /// <summary>
        /// The signal keys run "000" to "007" in the same order as the CreateFunctionSignal calls
        /// in OnSetupFunction. Keep the two lists aligned when adding or reordering signals.
        /// </summary>
        public ISignal SigMain { get => RawFunction.SignalList["000"]; }
        public ISignal SigState { get => RawFunction.SignalList["001"]; }
        public ISignal SigCustom1 { get => RawFunction.SignalList["002"]; }
        public ISignal SigLevel { get => RawFunction.SignalList["003"]; }
        public ISignal SigTc { get => RawFunction.SignalList["004"]; }
        public ISignal SigLux { get => RawFunction.SignalList["005"]; }
        public ISignal SigPresence { get => RawFunction.SignalList["006"]; }
        public ISignal SigDiag { get => RawFunction.SignalList["007"]; }

        /// <summary>
        /// Overwrites the cached values in memory only; the WorkMode and ModuleInfo options are not
        /// written. The next OnValidation clears the cache and rebuilds it from those options, so
        /// these values are lost unless the options were changed as well.
        /// </summary>
        public void StoreDynamicSettings(int workMode, int tcMin, int tcMax)
        {
            if (_dynamicSettings == null)
                OnGetDynamicSettings();
            _dynamicSettings.WorkMode = workMode;
            _dynamicSettings.TcMin = tcMin;
            _dynamicSettings.TcMax = tcMax;
        }
        /// <summary>
        /// Built once from the WorkMode option (read through the Flags property) and the ModuleInfo
        /// limits. Later calls return the same object, even if the options change, until the cache
        /// is reset.
        /// </summary>
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_dynamicSettings == null)
            {
                _dynamicSettings = new DynamicSettingsSmartLight();
                _dynamicSettings.WorkMode = Flags.Content.Value;
                _dynamicSettings.TcMin = ModuleInfo.TcMin.Value;
                _dynamicSettings.TcMax = ModuleInfo.TcMax.Value;
            }
            return _dynamicSettings;
        }
        /// <summary>
        /// Converts a mirek value to kelvin with integer division. For example, 250 gives 1000000 /
        /// 250 = 4000, and 370 gives 2702 because the fraction is dropped. Zero or negative input
        /// returns the null label instead of dividing by zero.
        /// </summary>
        public string TcLabel(int val)
        {
            if (val > 0)
            {
                val = 1000000 / val;
                return "Mirek (" + val.ToString() + "°K)";
            }
            return "Mirek (null °K)";
        }

        /// <summary>
        /// Each option getter queries the OptionManager by UId and key on every access, with no
        /// caching. A missing option or one of another type yields null through the as cast.
        /// </summary>
        public SmartLightStatus Status => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as SmartLightStatus;
        public FunctionOptionInt Printf => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
        public FunctionOptionString Icon => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
        public FunctionOptionString UserNote => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;
        public SmartLightAction Action => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as SmartLightAction;
        public SmartLightActionSimple ActionSimple => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimple") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleBasicSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleBasicSupport") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleDigitalAutomationSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleDigitalAutomationSupport") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleDisableSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleDisableSupport") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleSetSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleSetSupport") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleConstantModeSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleConstantModeSupport") as SmartLightActionSimple;
        public SmartLightActionSimple ActionSimpleTcModeSupport => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ActionSimpleTcModeSupport") as SmartLightActionSimple;

        /// <summary>
        /// The property is named Flags but reads the option stored under "WorkMode", and its value
        /// is treated as a CfgFlagEnum bit mask in OnValidation.
        /// </summary>
        public FunctionOptionInt Flags => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "WorkMode") as FunctionOptionInt;
        /// <summary>
        /// ModuleInfo supplies the TcMin and TcMax values that seed the dynamic settings cache.
        /// </summary>
        public ModuleInfo ModuleInfo => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "ModuleInfo") as ModuleInfo;
        /// <summary>
        /// S0 is not published in OnGetOptionList, while S2 to S5 are exposed there as writable.
        /// </summary>
        public SmartLightScene S0 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "S0") as SmartLightScene;
        public SmartLightScene S2 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "S2") as SmartLightScene;
        public SmartLightScene S3 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "S3") as SmartLightScene;
        public SmartLightScene S4 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "S4") as SmartLightScene;
        public SmartLightScene S5 => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "S5") as SmartLightScene;

        /// <summary>
        /// Settings and status for each feature are kept under separate keys; OnGetOptionList
        /// exposes the status half as read-only and the settings half as writable.
        /// </summary>
        public SmartLightEnergySave EnergySave => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "EnergySave") as SmartLightEnergySave;
        public SmartLightEnergySaveStatus EnergySaveStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "EnergySaveStatus") as SmartLightEnergySaveStatus;

        public SmartLightOccupancy RoomOccupancy => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RoomOccupancy") as SmartLightOccupancy;
        public SmartLightRoomOccupancyStatus RoomOccupancyStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RoomOccupancyStatus") as SmartLightRoomOccupancyStatus;

        public SmartLightOutdoorLight OutdoorLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "OutdoorLight") as SmartLightOutdoorLight;
        public SmartLightOutdoorLightStatus OutdoorLightStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "OutdoorLightStatus") as SmartLightOutdoorLightStatus;

        public SmartLightRoomLight RoomLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RoomLight") as SmartLightRoomLight;
        public SmartLightRoomLightStatus RoomLightStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RoomLightStatus") as SmartLightRoomLightStatus;

        public SmartLightCorridorLight CorridorLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CorridorLight") as SmartLightCorridorLight;

        /// <summary>
        /// The two sequences share one type and differ only by key; only their status options are
        /// published through the API.
        /// </summary>
        public SmartLightSequence SequenceA => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SequenceA") as SmartLightSequence;
        public SmartLightSequenceStatus SequenceAStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SequenceAStatus") as SmartLightSequenceStatus;
        public SmartLightSequence SequenceB => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SequenceB") as SmartLightSequence;
        public SmartLightSequenceStatus SequenceBStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SequenceBStatus") as SmartLightSequenceStatus;

        /// <summary>
        /// CtrlLuxCal is not part of the API list, whereas CtrlLux and CtrlLuxStatus are.
        /// </summary>
        public CtrlLux CtrlLux => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CtrlLux") as CtrlLux;
        public CtrlLuxCal CtrlLuxCal => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CtrlLuxCal") as CtrlLuxCal;
        public CtrlLuxStatus CtrlLuxStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CtrlLuxStatus") as CtrlLuxStatus;

        public TableTc TableTc => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TableTc") as TableTc;
        public TableTcStatus TableTcStatus => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TableTcStatus") as TableTcStatus;

        /// <summary>
        /// TimerRefresh and TimerDisable are published as writable; CustomOptions is not in the API
        /// list.
        /// </summary>
        public FunctionOptionInt TimerRefresh => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerRefresh") as FunctionOptionInt;
        public FunctionOptionInt TimerDisable => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as FunctionOptionInt;
        public FunctionOptionInt CustomOptions => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt;
        /// <summary>
        /// RtcLocal is the target of OnUpdateLocalCalendar and is published with the Calendar API
        /// type.
        /// </summary>
        public RtcActivities RtcLocal => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities;

        /// <summary>
        /// Each local group is a separate option under its own key. All ten are collected by
        /// OnGetFunctionSignalGroups.
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalCommands => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalOutputs => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalFeedbacks => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalRoomLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalRoomLight") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalOutdoorLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutdoorLight") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalRoomOccupancy => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalRoomOccupancy") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalPowerSupply => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalPowerSupply") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalCorridorLight => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCorridorLight") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalGlassDimmer => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalGlassDimmer") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions LocalTableTc => Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalTableTc") as FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions;

        /// <summary>
        /// Builds a new list on each call in a fixed order. An entry is null if its option was
        /// never registered, so callers iterating it see nulls rather than a shorter list.
        /// </summary>
        protected override IList<FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.LocalGroupOptions>()
            {
                LocalCommands,
                LocalOutputs,
                LocalFeedbacks,
                LocalRoomLight,
                LocalOutdoorLight,
                LocalRoomOccupancy,
                LocalPowerSupply,
                LocalCorridorLight,
                LocalGlassDimmer,
                LocalTableTc
            };
        }

        /// <summary>
        /// Clearing the cache first makes the visibility follow the options as saved now,
        /// discarding any StoreDynamicSettings values. The work mode integer is reinterpreted as a
        /// CfgFlagEnum bit mask.
        /// </summary>
        protected override void OnValidation()
        {
            _dynamicSettings = null;
            OnGetDynamicSettings();

            var flags = (FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum)_dynamicSettings.WorkMode;

            // Main, State and Custom1 are shown whatever the flags are; the other signals depend
            // on the flag bits below.
            SigMain.Visibility = Visibilities.Visible;
            SigState.Visibility = Visibilities.Visible;
            SigCustom1.Visibility = Visibilities.Visible;
            // Each optional signal is visible only when its flag bit is set and marked Deleted
            // otherwise. For example, a mask with only LEVEL_CONSTANT set shows Level, deletes
            // Lux, Tc and Presence, and leaves Diag visible.
            SigLevel.Visibility = flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum.CFG_FUNCTIONS_LOCAL_LEVEL_CONSTANT) ? Visibilities.Visible : Visibilities.Deleted;
            SigLux.Visibility = flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum.CFG_FUNCTIONS_LOCAL_LEVEL_CTRL_LUX) ? Visibilities.Visible : Visibilities.Deleted;
            SigTc.Visibility = flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum.CFG_FUNCTIONS_LOCAL_TC_CONSTANT) ? Visibilities.Visible : Visibilities.Deleted;
            SigPresence.Visibility = flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum.CFG_FUNCTIONS_ROOM_LIGHT_AUTO) ? Visibilities.Visible : Visibilities.Deleted;
            // Diag uses the inverse test: it is visible when the DIAG bit is clear and deleted
            // when that bit is set.
            SigDiag.Visibility = !flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.CfgFlagEnum.CFG_FUNCTIONS_DIAG) ? Visibilities.Visible : Visibilities.Deleted;
        }

        /// <summary>
        /// Status carries the three state and flag notes, and Action is published with the Action
        /// type and the basic action note. The label string pairs each status entry with its
        /// writable settings entry below, for example EnergySaveStatus and EnergySave both use
        /// "EnergySave".
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            var noteId = new List<Note.NoteEnum>();
            noteId.Add(Note.NoteEnum.FxSmartLightState);
            noteId.Add(Note.NoteEnum.FxSmartLightFlags);
            noteId.Add(Note.NoteEnum.FxSmartLightFlagsDis);

            var lst = new List<ApiElements>();
            lst.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteId));
            lst.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxSmartLightBasicAction, "", null));
            lst.Add(new ApiElements(EnergySaveStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "EnergySave", null));
            lst.Add(new ApiElements(RoomLightStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "RoomLight", null));
            lst.Add(new ApiElements(RoomOccupancyStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "RoomOccupancy", null));
            lst.Add(new ApiElements(OutdoorLightStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "OutdoorLight", null));
            lst.Add(new ApiElements(CtrlLuxStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "CtrlLux", null));
            lst.Add(new ApiElements(TableTcStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "TableTc", null));
            lst.Add(new ApiElements(SequenceAStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "SequenceA", null));
            lst.Add(new ApiElements(SequenceBStatus, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "SequenceB", null));

            // Scenes, feature settings and timers are published as writable. CorridorLight has a
            // label but no matching status entry, and RtcLocal is the only entry with the Calendar
            // type.
            lst.Add(new ApiElements(S2, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(S3, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(S4, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(S5, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(EnergySave, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "EnergySave", null));
            lst.Add(new ApiElements(RoomOccupancy, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "RoomOccupancy", null));
            lst.Add(new ApiElements(RoomLight, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "RoomLight", null));
            lst.Add(new ApiElements(OutdoorLight, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "OutdoorLight", null));
            lst.Add(new ApiElements(CorridorLight, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "CorridorLight", null));
            lst.Add(new ApiElements(CtrlLux, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "CtrlLux", null));
            lst.Add(new ApiElements(TableTc, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "TableTc", null));
            lst.Add(new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(TimerRefresh, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None, "", null));
            lst.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Calendar, Note.NoteEnum.None, "", null));
            return lst;
        }
    }
}
