/*
 * Drives a live detail panel for one smart-light function. When the panel is bound, the function's
 * configuration flags decide which sections are visible, and each value gets a label text. Live
 * refreshes then rewrite the value texts, and a few visibilities that depend on the current level
 * or forced state, only for the sections the flags enable. Commands from the view either write a
 * preset action into the model's shared action command and send its parameter to the controller,
 * or open a modal live editor bound to the same model. Every handler reads FxModel, so OnBind must
 * succeed before live updates or commands run.
 */
using System.Windows;
using Keys = FENTATIA.Localization.Keys;
using System.Xml.Serialization;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.Localization;
using FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorBasic;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Windows.RtcLocalEditor;
using FnEnums = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.PanelEditors;

namespace FENTATIA.UI.MainPanel.DetailFunction.SmartLight
{
    /// <summary>
    /// The base class calls OnBind, OnUnbind, OnCmdExexute and OnUpdateLive. This class only fills
    /// bindable properties and reacts to command strings. It keeps no state of its own apart from
    /// FxModel and the property backing fields.
    /// </summary>
    public class SmartLightViewModel : DetailFunctionBase
    {
        /// <summary>
        /// The bound smart-light model. It is set in OnBind and is null after OnUnbind, or when the
        /// bound function is not a smart light. OnUpdateLive and OnCmdExexute dereference it
        /// without a check.
        /// </summary>
        public FnSmartLight FxModel;

        #region Visibilities

        /// <summary>
        /// Every property below follows the same pattern: the setter returns early when the value
        /// is unchanged, so OnPropertyChanged fires only on a real change. Fields without an
        /// initializer start at the enum default, Visibility.Visible, until a bind or live update
        /// sets them.
        /// </summary>
        private Visibility _tabVisibility;
        /// <summary>The combined tab group is visible at all</summary>
        public Visibility TabVisibility { get { return _tabVisibility; } set { if (_tabVisibility == value) return; _tabVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Set once in OnBind from the Dimmer configuration flag.
        /// </summary>
        private Visibility _dimmerVisibility;
        public Visibility DimmerVisibility { get { return _dimmerVisibility; } set { if (_dimmerVisibility == value) return; _dimmerVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Set in OnBind from the CtrlLux flag. The same result seeds CtrlLuxLevelVisibility and
        /// also drives LevelManualVisibility during live updates.
        /// </summary>
        private Visibility _constantVisibility;
        public Visibility ConstantVisibility { get { return _constantVisibility; } set { if (_constantVisibility == value) return; _constantVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Starts as a copy of ConstantVisibility at bind time. When CtrlLux is configured, each
        /// live update overrides it: it is collapsed while the main status level is 0 and visible
        /// otherwise.
        /// </summary>
        private Visibility _ctrlLuxLevelVisibility;
        public Visibility CtrlLuxLevelVisibility { get { return _ctrlLuxLevelVisibility; } set { if (_ctrlLuxLevelVisibility == value) return; _ctrlLuxLevelVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Only written during live updates with CtrlLux configured. It is visible when the main
        /// level is above 0 and the two-step or hysteresis flag is set. Until then it keeps its
        /// default Visible.
        /// </summary>
        private Visibility _ctrlLuxLevel1Visibility;
        public Visibility CtrlLuxLevel1Visibility { get { return _ctrlLuxLevel1Visibility; } set { if (_ctrlLuxLevel1Visibility == value) return; _ctrlLuxLevel1Visibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Like level 1, but it needs the hysteresis flag. With level 30 and only the two-step flag
        /// set, level 1 is shown and level 2 is collapsed.
        /// </summary>
        private Visibility _ctrlLuxLevel2Visibility;
        public Visibility CtrlLuxLevel2Visibility { get { return _ctrlLuxLevel2Visibility; } set { if (_ctrlLuxLevel2Visibility == value) return; _ctrlLuxLevel2Visibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the SensorOutdoorLight flag. The outdoor value texts are refreshed under the
        /// same flag, so a collapsed section never shows stale values.
        /// </summary>
        private Visibility _outdoorLightVisibility;
        public Visibility OutdoorLightVisibility { get { return _outdoorLightVisibility; } set { if (_outdoorLightVisibility == value) return; _outdoorLightVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the EnergySave flag, which also gates the energy-save live values.
        /// </summary>
        private Visibility _energySaveVisibility;
        public Visibility EnergySaveVisibility { get { return _energySaveVisibility; } set { if (_energySaveVisibility == value) return; _energySaveVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the RoomOccupancy flag, which also gates the occupancy live values.
        /// </summary>
        private Visibility _occupancyVisibility;
        public Visibility OccupancyVisibility { get { return _occupancyVisibility; } set { if (_occupancyVisibility == value) return; _occupancyVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the CorridorLight flag. Live updates refresh no corridor values; the section
        /// only offers its editor.
        /// </summary>
        private Visibility _corridorLightVisibility;
        public Visibility CorridorLightVisibility { get { return _corridorLightVisibility; } set { if (_corridorLightVisibility == value) return; _corridorLightVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Computed from the Dimmer flag, like DimmerVisibility, so the two are always equal after
        /// a bind.
        /// </summary>
        private Visibility _scenesVisibility;
        public Visibility ScenesVisibility { get { return _scenesVisibility; } set { if (_scenesVisibility == value) return; _scenesVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// The sequence group is visible if either sequence is configured. SequenceA alone gives
        /// group Visible, A Visible and B Collapsed.
        /// </summary>
        private Visibility _sequenceVisibility;
        public Visibility SequenceVisibility { get { return _sequenceVisibility; } set { if (_sequenceVisibility == value) return; _sequenceVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the SequenceA flag.
        /// </summary>
        private Visibility _sequenceAVisibility;
        public Visibility SequenceAVisibility { get { return _sequenceAVisibility; } set { if (_sequenceAVisibility == value) return; _sequenceAVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the SequenceB flag.
        /// </summary>
        private Visibility _sequenceBVisibility;
        public Visibility SequenceBVisibility { get { return _sequenceBVisibility; } set { if (_sequenceBVisibility == value) return; _sequenceBVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the Tc flag, which also gates the Tc live values.
        /// </summary>
        private Visibility _tcVisibility;
        public Visibility TcVisibility { get { return _tcVisibility; } set { if (_tcVisibility == value) return; _tcVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Visible only when Tc is configured and TcPreset is not, so a preset setup hides these
        /// fields while the Tc section stays visible.
        /// </summary>
        private Visibility _tcDynamicFieldsVisibility;
        public Visibility TcDynamicFieldsVisibility { get { return _tcDynamicFieldsVisibility; } set { if (_tcDynamicFieldsVisibility == value) return; _tcDynamicFieldsVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Driven by the TcTable flag alone, independent of the Tc flag.
        /// </summary>
        private Visibility _tcTableVisibility;
        public Visibility TcTableVisibility { get { return _tcTableVisibility; } set { if (_tcTableVisibility == value) return; _tcTableVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Follows the SensorRoomLight flag, which also gates the room-light live values.
        /// </summary>
        private Visibility _roomLightVisibility;
        public Visibility RoomLightVisibility { get { return _roomLightVisibility; } set { if (_roomLightVisibility == value) return; _roomLightVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Starts Collapsed, unlike most fields here. Live updates show it only when the function
        /// is not configured as OnOff and the current level is 0.
        /// </summary>
        private Visibility _levelOnVisibility = Visibility.Collapsed;
        public Visibility LevelOnVisibility { get { return _levelOnVisibility; } set { if (_levelOnVisibility == value) return; _levelOnVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Starts Collapsed. Live updates show it whenever CtrlLux is configured, whatever the
        /// current level.
        /// </summary>
        private Visibility _levelManualVisibility = Visibility.Collapsed;
        public Visibility LevelManualVisibility { get { return _levelManualVisibility; } set { if (_levelManualVisibility == value) return; _levelManualVisibility = value; OnPropertyChanged(); } }

        /// <summary>
        /// Written on every live update from SmartLightEnum.IsForced on the status flags. Before
        /// the first update it keeps its default Visible.
        /// </summary>
        private Visibility _lastLevelBeforeForceVisibility;
        public Visibility LastLevelBeforeForceVisibility { get { return _lastLevelBeforeForceVisibility; } set { if (_lastLevelBeforeForceVisibility == value) return; _lastLevelBeforeForceVisibility = value; OnPropertyChanged(); } }

        #endregion

        #region Texts

        /// <summary>
        /// Value texts are refreshed by OnUpdateLive, and the matching Txt labels are set once in
        /// OnBind. State is rewritten on every live update and has no label partner among these
        /// properties.
        /// </summary>
        private string _state;
        public string State { get { return _state; } set { if (string.Equals(_state, value)) return; _state = value; OnPropertyChanged(); } }

        /// <summary>
        /// Level, LevelOn and LevelManual are refreshed only when the OnOff flag is absent. In
        /// OnOff mode they keep whatever they last held, which is null if never written.
        /// </summary>
        private string _level;
        public string Level { get { return _level; } set { if (string.Equals(_level, value)) return; _level = value; OnPropertyChanged(); } }

        private string _levelTxt;
        public string LevelTxt { get { return _levelTxt; } set { if (string.Equals(_levelTxt, value)) return; _levelTxt = value; OnPropertyChanged(); } }

        private string _levelOn;
        public string LevelOn { get { return _levelOn; } set { if (string.Equals(_levelOn, value)) return; _levelOn = value; OnPropertyChanged(); } }

        private string _levelOnTxt;
        public string LevelOnTxt { get { return _levelOnTxt; } set { if (string.Equals(_levelOnTxt, value)) return; _levelOnTxt = value; OnPropertyChanged(); } }

        private string _levelManual;
        public string LevelManual { get { return _levelManual; } set { if (string.Equals(_levelManual, value)) return; _levelManual = value; OnPropertyChanged(); } }

        private string _levelManualTxt;
        public string LevelManualTxt { get { return _levelManualTxt; } set { if (string.Equals(_levelManualTxt, value)) return; _levelManualTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Shows the localized Off text when the stored level is 0. Otherwise it shows the numeric
        /// value, or the localized On text in OnOff mode.
        /// </summary>
        private string _lastLevelBeforeForce;
        public string LastLevelBeforeForce { get { return _lastLevelBeforeForce; } set { if (string.Equals(_lastLevelBeforeForce, value)) return; _lastLevelBeforeForce = value; OnPropertyChanged(); } }

        /// <summary>
        /// In OnOff mode this label comes from the localization key without a unit, because the
        /// value then shows On or Off rather than a level.
        /// </summary>
        private string _lastLevelBeforeForceTxt;
        public string LastLevelBeforeForceTxt { get { return _lastLevelBeforeForceTxt; } set { if (string.Equals(_lastLevelBeforeForceTxt, value)) return; _lastLevelBeforeForceTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Refreshed only outside OnOff mode. Its label is always taken from the localization key
        /// rather than with a unit.
        /// </summary>
        private string _timerRefresh;
        public string TimerRefresh { get { return _timerRefresh; } set { if (string.Equals(_timerRefresh, value)) return; _timerRefresh = value; OnPropertyChanged(); } }

        private string _timerRefreshTxt;
        public string TimerRefreshTxt { get { return _timerRefreshTxt; } set { if (string.Equals(_timerRefreshTxt, value)) return; _timerRefreshTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Refreshed on every live update, with no flag check.
        /// </summary>
        private string _timerDisable;
        public string TimerDisable { get { return _timerDisable; } set { if (string.Equals(_timerDisable, value)) return; _timerDisable = value; OnPropertyChanged(); } }

        private string _timerDisableTxt;
        public string TimerDisableTxt { get { return _timerDisableTxt; } set { if (string.Equals(_timerDisableTxt, value)) return; _timerDisableTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Written only when EnergySave is configured. The state is turned into text by
        /// SmartLightEnum.GetStateEnergySaveString.
        /// </summary>
        private string _energySaveState;
        public string EnergySaveState { get { return _energySaveState; } set { if (string.Equals(_energySaveState, value)) return; _energySaveState = value; OnPropertyChanged(); } }

        private string _energySaveStateTxt;
        public string EnergySaveStateTxt { get { return _energySaveStateTxt; } set { if (string.Equals(_energySaveStateTxt, value)) return; _energySaveStateTxt = value; OnPropertyChanged(); } }

        private string _energySaveTimer;
        public string EnergySaveTimer { get { return _energySaveTimer; } set { if (string.Equals(_energySaveTimer, value)) return; _energySaveTimer = value; OnPropertyChanged(); } }

        private string _energySaveTimerTxt;
        public string EnergySaveTimerTxt { get { return _energySaveTimerTxt; } set { if (string.Equals(_energySaveTimerTxt, value)) return; _energySaveTimerTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Written only when RoomOccupancy is configured, via
        /// SmartLightEnum.GetStateOccupancyString.
        /// </summary>
        private string _occupancyState;
        public string OccupancyState { get { return _occupancyState; } set { if (string.Equals(_occupancyState, value)) return; _occupancyState = value; OnPropertyChanged(); } }

        private string _occupancyStateTxt;
        public string OccupancyStateTxt { get { return _occupancyStateTxt; } set { if (string.Equals(_occupancyStateTxt, value)) return; _occupancyStateTxt = value; OnPropertyChanged(); } }

        private string _occupancyDelayOff;
        public string OccupancyDelayOff { get { return _occupancyDelayOff; } set { if (string.Equals(_occupancyDelayOff, value)) return; _occupancyDelayOff = value; OnPropertyChanged(); } }

        private string _occupancyDelayOffTxt;
        public string OccupancyDelayOffTxt { get { return _occupancyDelayOffTxt; } set { if (string.Equals(_occupancyDelayOffTxt, value)) return; _occupancyDelayOffTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Holds the literal text "NULL" while the sensor's LuxInv flag is true. Otherwise it holds
        /// the live lux value from DetailFunctionHelper.GetCurrentLiveValue.
        /// </summary>
        private string _outdoorLightLux;
        public string OutdoorLightLux { get { return _outdoorLightLux; } set { if (string.Equals(_outdoorLightLux, value)) return; _outdoorLightLux = value; OnPropertyChanged(); } }

        private string _outdoorLightState;
        public string OutdoorLightState { get { return _outdoorLightState; } set { if (string.Equals(_outdoorLightState, value)) return; _outdoorLightState = value; OnPropertyChanged(); } }

        private string _outdoorLightDelayOn;
        public string OutdoorLightDelayOn { get { return _outdoorLightDelayOn; } set { if (string.Equals(_outdoorLightDelayOn, value)) return; _outdoorLightDelayOn = value; OnPropertyChanged(); } }

        private string _outdoorLightDelayOff;
        public string OutdoorLightDelayOff { get { return _outdoorLightDelayOff; } set { if (string.Equals(_outdoorLightDelayOff, value)) return; _outdoorLightDelayOff = value; OnPropertyChanged(); } }

        private string _outdoorLightLuxTxt;
        public string OutdoorLightLuxTxt { get { return _outdoorLightLuxTxt; } set { if (string.Equals(_outdoorLightLuxTxt, value)) return; _outdoorLightLuxTxt = value; OnPropertyChanged(); } }

        private string _outdoorLightStateTxt;
        public string OutdoorLightStateTxt { get { return _outdoorLightStateTxt; } set { if (string.Equals(_outdoorLightStateTxt, value)) return; _outdoorLightStateTxt = value; OnPropertyChanged(); } }

        private string _outdoorLightDelayOnTxt;
        public string OutdoorLightDelayOnTxt { get { return _outdoorLightDelayOnTxt; } set { if (string.Equals(_outdoorLightDelayOnTxt, value)) return; _outdoorLightDelayOnTxt = value; OnPropertyChanged(); } }

        private string _outdoorLightDelayOffTxt;
        public string OutdoorLightDelayOffTxt { get { return _outdoorLightDelayOffTxt; } set { if (string.Equals(_outdoorLightDelayOffTxt, value)) return; _outdoorLightDelayOffTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Same rule as the outdoor lux. It shows "NULL" while the room sensor's LuxInv is true.
        /// </summary>
        private string _roomLightLux;
        public string RoomLightLux { get { return _roomLightLux; } set { if (string.Equals(_roomLightLux, value)) return; _roomLightLux = value; OnPropertyChanged(); } }

        private string _roomLightState;
        public string RoomLightState { get { return _roomLightState; } set { if (string.Equals(_roomLightState, value)) return; _roomLightState = value; OnPropertyChanged(); } }

        private string _roomLightDelayOn;
        public string RoomLightDelayOn { get { return _roomLightDelayOn; } set { if (string.Equals(_roomLightDelayOn, value)) return; _roomLightDelayOn = value; OnPropertyChanged(); } }

        private string _roomLightDelayOff;
        public string RoomLightDelayOff { get { return _roomLightDelayOff; } set { if (string.Equals(_roomLightDelayOff, value)) return; _roomLightDelayOff = value; OnPropertyChanged(); } }

        private string _roomLightLuxTxt;
        public string RoomLightLuxTxt { get { return _roomLightLuxTxt; } set { if (string.Equals(_roomLightLuxTxt, value)) return; _roomLightLuxTxt = value; OnPropertyChanged(); } }

        private string _roomLightStateTxt;
        public string RoomLightStateTxt { get { return _roomLightStateTxt; } set { if (string.Equals(_roomLightStateTxt, value)) return; _roomLightStateTxt = value; OnPropertyChanged(); } }

        private string _roomLightDelayOnTxt;
        public string RoomLightDelayOnTxt { get { return _roomLightDelayOnTxt; } set { if (string.Equals(_roomLightDelayOnTxt, value)) return; _roomLightDelayOnTxt = value; OnPropertyChanged(); } }

        private string _roomLightDelayOffTxt;
        public string RoomLightDelayOffTxt { get { return _roomLightDelayOffTxt; } set { if (string.Equals(_roomLightDelayOffTxt, value)) return; _roomLightDelayOffTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Sequence A texts are written only when SequenceA is configured. The step text is built
        /// as current/total, not through GetValueStr.
        /// </summary>
        private string _seqAState;
        public string SeqAState { get { return _seqAState; } set { if (string.Equals(_seqAState, value)) return; _seqAState = value; OnPropertyChanged(); } }

        private string _seqAStateTxt;
        public string SeqAStateTxt { get { return _seqAStateTxt; } set { if (string.Equals(_seqAStateTxt, value)) return; _seqAStateTxt = value; OnPropertyChanged(); } }

        private string _seqAStep;
        public string SeqAStep { get { return _seqAStep; } set { if (string.Equals(_seqAStep, value)) return; _seqAStep = value; OnPropertyChanged(); } }

        private string _seqAStepTxt;
        public string SeqAStepTxt { get { return _seqAStepTxt; } set { if (string.Equals(_seqAStepTxt, value)) return; _seqAStepTxt = value; OnPropertyChanged(); } }

        private string _seqADelay;
        public string SeqADelay { get { return _seqADelay; } set { if (string.Equals(_seqADelay, value)) return; _seqADelay = value; OnPropertyChanged(); } }

        private string _seqADelayTxt;
        public string SeqADelayTxt { get { return _seqADelayTxt; } set { if (string.Equals(_seqADelayTxt, value)) return; _seqADelayTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Sequence B texts are written only when SequenceB is configured, in the same way as
        /// sequence A.
        /// </summary>
        private string _seqBState;
        public string SeqBState { get { return _seqBState; } set { if (string.Equals(_seqBState, value)) return; _seqBState = value; OnPropertyChanged(); } }

        private string _seqBStateTxt;
        public string SeqBStateTxt { get { return _seqBStateTxt; } set { if (string.Equals(_seqBStateTxt, value)) return; _seqBStateTxt = value; OnPropertyChanged(); } }

        private string _seqBStep;
        public string SeqBStep { get { return _seqBStep; } set { if (string.Equals(_seqBStep, value)) return; _seqBStep = value; OnPropertyChanged(); } }

        private string _seqBStepTxt;
        public string SeqBStepTxt { get { return _seqBStepTxt; } set { if (string.Equals(_seqBStepTxt, value)) return; _seqBStepTxt = value; OnPropertyChanged(); } }

        private string _seqBDelay;
        public string SeqBDelay { get { return _seqBDelay; } set { if (string.Equals(_seqBDelay, value)) return; _seqBDelay = value; OnPropertyChanged(); } }

        private string _seqBDelayTxt;
        public string SeqBDelayTxt { get { return _seqBDelayTxt; } set { if (string.Equals(_seqBDelayTxt, value)) return; _seqBDelayTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// The Tc texts are written only when the Tc flag is set. TcPreset and TcTable do not
        /// affect these updates.
        /// </summary>
        private string _tcState;
        public string TcState { get { return _tcState; } set { if (string.Equals(_tcState, value)) return; _tcState = value; OnPropertyChanged(); } }

        private string _tcStateTxt;
        public string TcStateTxt { get { return _tcStateTxt; } set { if (string.Equals(_tcStateTxt, value)) return; _tcStateTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// The label for this value comes from the Tc status disable timer's localization key,
        /// while the value uses GetValueStr on the same timer.
        /// </summary>
        private string _tcDisable;
        public string TcDisable { get { return _tcDisable; } set { if (string.Equals(_tcDisable, value)) return; _tcDisable = value; OnPropertyChanged(); } }

        private string _tcDisableTxt;
        public string TcDisableTxt { get { return _tcDisableTxt; } set { if (string.Equals(_tcDisableTxt, value)) return; _tcDisableTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Formatted by DetailFunctionHelper.GetTcLiveValue from the raw current value and the
        /// model's dynamic settings, not by GetValueStr.
        /// </summary>
        private string _tc;
        public string Tc { get { return _tc; } set { if (string.Equals(_tc, value)) return; _tc = value; OnPropertyChanged(); } }

        private string _tcTxt;
        public string TcTxt { get { return _tcTxt; } set { if (string.Equals(_tcTxt, value)) return; _tcTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// TcAuto and TcManual go through DetailFunctionHelper.GetCurrentLiveValue, like the lux
        /// readings.
        /// </summary>
        private string _tcAuto;
        public string TcAuto { get { return _tcAuto; } set { if (string.Equals(_tcAuto, value)) return; _tcAuto = value; OnPropertyChanged(); } }

        private string _tcAutoTxt;
        public string TcAutoTxt { get { return _tcAutoTxt; } set { if (string.Equals(_tcAutoTxt, value)) return; _tcAutoTxt = value; OnPropertyChanged(); } }

        private string _tcManual;
        public string TcManual { get { return _tcManual; } set { if (string.Equals(_tcManual, value)) return; _tcManual = value; OnPropertyChanged(); } }

        private string _tcManualTxt;
        public string TcManualTxt { get { return _tcManualTxt; } set { if (string.Equals(_tcManualTxt, value)) return; _tcManualTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// The CtrlLux texts are written only when the CtrlLux flag is set.
        /// </summary>
        private string _ctrlLuxState;
        public string CtrlLuxState { get { return _ctrlLuxState; } set { if (string.Equals(_ctrlLuxState, value)) return; _ctrlLuxState = value; OnPropertyChanged(); } }

        private string _ctrlLuxStateTxt;
        public string CtrlLuxStateTxt { get { return _ctrlLuxStateTxt; } set { if (string.Equals(_ctrlLuxStateTxt, value)) return; _ctrlLuxStateTxt = value; OnPropertyChanged(); } }

        private string _ctrlLuxTarget;
        public string CtrlLuxTarget { get { return _ctrlLuxTarget; } set { if (string.Equals(_ctrlLuxTarget, value)) return; _ctrlLuxTarget = value; OnPropertyChanged(); } }

        private string _ctrlLuxTargetTxt;
        public string CtrlLuxTargetTxt { get { return _ctrlLuxTargetTxt; } set { if (string.Equals(_ctrlLuxTargetTxt, value)) return; _ctrlLuxTargetTxt = value; OnPropertyChanged(); } }

        private string _ctrlLuxEstimated;
        public string CtrlLuxEstimated { get { return _ctrlLuxEstimated; } set { if (string.Equals(_ctrlLuxEstimated, value)) return; _ctrlLuxEstimated = value; OnPropertyChanged(); } }

        private string _ctrlLuxEstimatedTxt;
        public string CtrlLuxEstimatedTxt { get { return _ctrlLuxEstimatedTxt; } set { if (string.Equals(_ctrlLuxEstimatedTxt, value)) return; _ctrlLuxEstimatedTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// These three level texts are refreshed whenever CtrlLux is set. Whether they are seen
        /// depends on the separate level visibilities, which use the main status level, not
        /// CtrlLuxStatus.Level.
        /// </summary>
        private string _ctrlLuxLevel;
        public string CtrlLuxLevel { get { return _ctrlLuxLevel; } set { if (string.Equals(_ctrlLuxLevel, value)) return; _ctrlLuxLevel = value; OnPropertyChanged(); } }

        private string _ctrlLuxLevel1;
        public string CtrlLuxLevel1 { get { return _ctrlLuxLevel1; } set { if (string.Equals(_ctrlLuxLevel1, value)) return; _ctrlLuxLevel1 = value; OnPropertyChanged(); } }

        private string _ctrlLuxLevel2;
        public string CtrlLuxLevel2 { get { return _ctrlLuxLevel2; } set { if (string.Equals(_ctrlLuxLevel2, value)) return; _ctrlLuxLevel2 = value; OnPropertyChanged(); } }

        private string _ctrlLuxLevelTxt;
        public string CtrlLuxLevelTxt { get { return _ctrlLuxLevelTxt; } set { if (string.Equals(_ctrlLuxLevelTxt, value)) return; _ctrlLuxLevelTxt = value; OnPropertyChanged(); } }

        private string _ctrlLuxLevel1Txt;
        public string CtrlLuxLevel1Txt { get { return _ctrlLuxLevel1Txt; } set { if (string.Equals(_ctrlLuxLevel1Txt, value)) return; _ctrlLuxLevel1Txt = value; OnPropertyChanged(); } }

        private string _ctrlLuxLevel2Txt;
        public string CtrlLuxLevel2Txt { get { return _ctrlLuxLevel2Txt; } set { if (string.Equals(_ctrlLuxLevel2Txt, value)) return; _ctrlLuxLevel2Txt = value; OnPropertyChanged(); } }

        /// <summary>
        /// Formatted by GetValueStr from the calibration timer's live value.
        /// </summary>
        private string _ctrlLuxCalTimeout;
        public string CtrlLuxCalTimeout { get { return _ctrlLuxCalTimeout; } set { if (string.Equals(_ctrlLuxCalTimeout, value)) return; _ctrlLuxCalTimeout = value; OnPropertyChanged(); } }

        private string _ctrlLuxCalTimeoutTxt;
        public string CtrlLuxCalTimeoutTxt { get { return _ctrlLuxCalTimeoutTxt; } set { if (string.Equals(_ctrlLuxCalTimeoutTxt, value)) return; _ctrlLuxCalTimeoutTxt = value; OnPropertyChanged(); } }

        /// <summary>
        /// The value comes from the manual timer through GetValueStr, but its label comes from that
        /// timer's localization key.
        /// </summary>
        private string _ctrlLuxDisable;
        public string CtrlLuxDisable { get { return _ctrlLuxDisable; } set { if (string.Equals(_ctrlLuxDisable, value)) return; _ctrlLuxDisable = value; OnPropertyChanged(); } }

        private string _ctrlLuxDisableTxt;
        public string CtrlLuxDisableTxt { get { return _ctrlLuxDisableTxt; } set { if (string.Equals(_ctrlLuxDisableTxt, value)) return; _ctrlLuxDisableTxt = value; OnPropertyChanged(); } }

        #endregion

        /// <summary>
        /// It resolves the predefined function, then sets all section visibilities from the
        /// configuration flags. Next it fills every label text, whatever the flags say, and finally
        /// builds and refreshes the action panel. The live values are left for OnUpdateLive.
        /// </summary>
        protected override void OnBind(IFunction iFun)
        {
            // The as cast yields null for any function that is not a smart light.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnSmartLight;

            // On a failed cast it returns before touching any visibility, label or Action, so
            // those keep their previous values.
            if (FxModel == null) return;

            // The raw flag value from the model is reinterpreted as the flag enum. Each HasFlag
            // below tests its bits against this one snapshot.
            var cfgFlag = (FnEnums.CfgFlagEnum)FxModel.Flags.Content.Value;

            DimmerVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.Dimmer) ? Visibility.Visible : Visibility.Collapsed;
            
            ConstantVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLux) ? Visibility.Visible : Visibility.Collapsed;
            // Only a starting value. Live updates recompute it from the current level when CtrlLux
            // is set.
            CtrlLuxLevelVisibility = ConstantVisibility;

            OutdoorLightVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorOutdoorLight) ? Visibility.Visible : Visibility.Collapsed;
            
            EnergySaveVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.EnergySave) ? Visibility.Visible : Visibility.Collapsed;
            
            OccupancyVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.RoomOccupancy) ? Visibility.Visible : Visibility.Collapsed;

            CorridorLightVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CorridorLight) ? Visibility.Visible : Visibility.Collapsed;

            // Scenes use the Dimmer flag, not a separate scenes flag.
            ScenesVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.Dimmer) ? Visibility.Visible : Visibility.Collapsed;

            // The group flag is the OR of both sequence flags, so the group never hides while
            // either child section is visible.
            SequenceVisibility = (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceA) || cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceB)) ? Visibility.Visible : Visibility.Collapsed;
            SequenceAVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceA) ? Visibility.Visible : Visibility.Collapsed;
            SequenceBVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceB) ? Visibility.Visible : Visibility.Collapsed;

            TcVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.Tc) ? Visibility.Visible : Visibility.Collapsed;
            // Tc with TcPreset gives Tc section Visible and dynamic fields Collapsed. Tc without
            // TcPreset shows both.
            TcDynamicFieldsVisibility = (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.Tc) && !cfgFlag.HasFlag(FnEnums.CfgFlagEnum.TcPreset)) ? Visibility.Visible : Visibility.Collapsed;
            TcTableVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.TcTable) ? Visibility.Visible : Visibility.Collapsed;

            RoomLightVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorRoomLight) ? Visibility.Visible : Visibility.Collapsed;
            
            // The tab group is visible if any of its four sensor or mode sections is configured,
            // and collapsed when none is.
            TabVisibility = (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.EnergySave) || cfgFlag.HasFlag(FnEnums.CfgFlagEnum.RoomOccupancy) || cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorRoomLight) || cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorOutdoorLight)) ? Visibility.Visible : Visibility.Collapsed;
            
            // Labels are filled for every section, even hidden ones, so they are ready without
            // depending on the flags.
            LevelTxt = FxModel.Status.Level.GetLabelWithUnit();
            LevelOnTxt = FxModel.Status.LevelOn.GetLabelWithUnit();
            LevelManualTxt = FxModel.Status.LevelManual.GetLabelWithUnit();
            // The OnOff choice here must match the one in OnUpdateLive. There a non-zero level
            // shows On rather than a number, so a unit suffix would not fit.
            if (!cfgFlag.HasFlag(FnEnums.CfgFlagEnum.OnOff))
            {
                LastLevelBeforeForceTxt = FxModel.Status.LastLevelBeforeForce.GetLabelWithUnit();
            }
            else
            {
                LastLevelBeforeForceTxt = FxModel.Status.LastLevelBeforeForce.LocalizationKey.Localize();
            }

            TimerRefreshTxt = FxModel.Status.TimerRefreshLive.LocalizationKey.Localize();

            TimerDisableTxt = FxModel.Status.TimerDisableLive.LocalizationKey.Localize();

            EnergySaveStateTxt = FxModel.EnergySaveStatus.State.LocalizationKey.Localize();
            EnergySaveTimerTxt = FxModel.EnergySaveStatus.Timer.GetLabelWithUnit();

            OccupancyStateTxt = FxModel.RoomOccupancyStatus.State.LocalizationKey.Localize();
            OccupancyDelayOffTxt = FxModel.RoomOccupancyStatus.DelayOffLive.GetLabelWithUnit();

            OutdoorLightStateTxt = FxModel.OutdoorLightStatus.State.LocalizationKey.Localize();
            OutdoorLightDelayOnTxt = FxModel.OutdoorLightStatus.DelayOnLive.GetLabelWithUnit();
            OutdoorLightDelayOffTxt = FxModel.OutdoorLightStatus.DelayOffLive.GetLabelWithUnit();
            OutdoorLightLuxTxt = FxModel.OutdoorLightStatus.Lux.GetLabelWithUnit();

            RoomLightStateTxt = FxModel.RoomLightStatus.State.LocalizationKey.Localize();
            RoomLightDelayOnTxt = FxModel.RoomLightStatus.DelayOnLive.GetLabelWithUnit();
            RoomLightDelayOffTxt = FxModel.RoomLightStatus.DelayOffLive.GetLabelWithUnit();
            RoomLightLuxTxt = FxModel.RoomLightStatus.Lux.GetLabelWithUnit();

            SeqAStateTxt = FxModel.SequenceAStatus.State.LocalizationKey.Localize();
            SeqAStepTxt = FxModel.SequenceAStatus.Step.LocalizationKey.Localize();
            SeqADelayTxt = FxModel.SequenceAStatus.DelayLive.GetLabelWithUnit();

            SeqBStateTxt = FxModel.SequenceBStatus.State.LocalizationKey.Localize();
            SeqBStepTxt = FxModel.SequenceBStatus.Step.LocalizationKey.Localize();
            SeqBDelayTxt = FxModel.SequenceBStatus.DelayLive.GetLabelWithUnit();

            TcStateTxt = FxModel.TableTcStatus.State.LocalizationKey.Localize();
            TcDisableTxt = FxModel.TableTcStatus.TimerDisableLive.LocalizationKey.Localize();
            TcTxt = FxModel.TableTcStatus.Tc.GetLabelWithUnit();
            TcAutoTxt = FxModel.TableTcStatus.TcAuto.GetLabelWithUnit();
            TcManualTxt = FxModel.TableTcStatus.TcManual.GetLabelWithUnit();

            CtrlLuxStateTxt = FxModel.CtrlLuxStatus.State.LocalizationKey.Localize();
            CtrlLuxTargetTxt = FxModel.CtrlLuxStatus.LuxTarget.GetLabelWithUnit();
            CtrlLuxEstimatedTxt = FxModel.CtrlLuxStatus.LuxEstimated.GetLabelWithUnit();
            CtrlLuxLevelTxt = FxModel.CtrlLuxStatus.Level.GetLabelWithUnit();
            CtrlLuxLevel1Txt = FxModel.CtrlLuxStatus.Level1.GetLabelWithUnit();
            CtrlLuxLevel2Txt = FxModel.CtrlLuxStatus.Level2.GetLabelWithUnit();
            CtrlLuxCalTimeoutTxt = FxModel.CtrlLuxStatus.TimerCalibrationLive.GetLabelWithUnit();
            CtrlLuxDisableTxt = FxModel.CtrlLuxStatus.TimerManualLive.LocalizationKey.Localize();

            // The action panel is built from the model's live command under the name "Live" and
            // holds the model. The Custom command later reads its edited command back.
            Action = new ActionPanelViewModel(FxModel.GetLiveCmd(), "Live", FxModel);
            // Refresh is called right after construction so the panel reflects the live command
            // before any user input.
            Action.Refresh();
        }

        /// <summary>
        /// Only the model reference is cleared. Bound texts and visibilities keep their last values
        /// until the next bind.
        /// </summary>
        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Each action case writes into the model's one shared action command and then sends the
        /// action parameter, by its id, to the controller. Each editor case opens a modal window
        /// bound to FxModel. An unknown parameter falls through the switch and does nothing.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                // This case and the three fixed-action cases below reset the shared command, set
                // only their own fields and send. The ActionBasic numbers are passed through as
                // they stand.
                case "SetOnEs":
                    FxModel.Action.Action.Cmd.Reset();
                    FxModel.Action.Action.Cmd.ActionBasic = 1;
                    // Only this case sets ActionReloadEs, in addition to its ActionBasic value.
                    FxModel.Action.Action.Cmd.ActionReloadEs = true;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;
                case "SetOff":
                    FxModel.Action.Action.Cmd.Reset();
                    FxModel.Action.Action.Cmd.ActionBasic = 2;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                case "ForceOnToggle":
                    FxModel.Action.Action.Cmd.Reset();
                    FxModel.Action.Action.Cmd.ActionBasic = 7;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;
                case "ForceOffToggle":
                    FxModel.Action.Action.Cmd.Reset();
                    FxModel.Action.Action.Cmd.ActionBasic = 10;
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                // It uses the command edited in the action panel instead of a preset value. With
                // no action panel it returns before writing or sending anything.
                case "Custom":
                    if (Action == null) return;
                    
                    // SaveAndGetCommand is cast with as, and the result is passed to
                    // ActionSmartLight.Copy along with the model's shared command. The same
                    // parameter id as the preset cases is then sent.
                    ActionSmartLight.Copy(FxModel.Action.Action.Cmd, Action.SaveAndGetCommand() as ActionSmartLight);

                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;

                // The editor cases share one pattern: create the window, bind it to FxModel, make
                // the main window its owner, then show it modally. ShowDialog blocks this handler
                // until the window closes.
                case "OpenScenesEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorScenes.LiveEditorScenesUc liveEditorScenes = new();
                    liveEditorScenes.BindFunction(FxModel);
                    // The owner is set before ShowDialog, so the dialog is tied to the main window
                    // while open.
                    liveEditorScenes.Owner = Application.Current.MainWindow;
                    liveEditorScenes.ShowDialog();
                    break;

                case "OpenEnergySaveEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorEnergySave.LiveEditorEnergySaveUc liveEditorEnergySave = new();
                    liveEditorEnergySave.BindFunction(FxModel);
                    liveEditorEnergySave.Owner = Application.Current.MainWindow;
                    liveEditorEnergySave.ShowDialog();
                    break;

                case "OpenTcTableEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorTableTc.LiveEditorTableTcUc liveEditorTableTc = new();
                    liveEditorTableTc.BindFunction(FxModel);
                    liveEditorTableTc.Owner = Application.Current.MainWindow;
                    liveEditorTableTc.ShowDialog();
                    break;

                case "OpenRoomOccupancyEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorOccupancy.LiveEditorOccupancyUc liveEditorOccupancy = new();
                    liveEditorOccupancy.BindFunction(FxModel);
                    liveEditorOccupancy.Owner = Application.Current.MainWindow;
                    liveEditorOccupancy.ShowDialog();
                    break;

                case "OpenRoomLightEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorRoomLight.LiveEditorRoomLightUc liveEditorRoomLight = new();
                    liveEditorRoomLight.BindFunction(FxModel);
                    liveEditorRoomLight.Owner = Application.Current.MainWindow;
                    liveEditorRoomLight.ShowDialog();
                    break;

                case "OpenOutdoorLightEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorOutdoorLight.LiveEditorOutdoorLightUc liveEditorOutdoorLight = new();
                    liveEditorOutdoorLight.BindFunction(FxModel);
                    liveEditorOutdoorLight.Owner = Application.Current.MainWindow;
                    liveEditorOutdoorLight.ShowDialog();
                    break;

                case "OpenCorridorLightEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCorridorLight.LiveEditorCorridorLightUc liveEditorCorridorLight = new();
                    liveEditorCorridorLight.BindFunction(FxModel);
                    liveEditorCorridorLight.Owner = Application.Current.MainWindow;
                    liveEditorCorridorLight.ShowDialog();
                    break;

                case "OpenSequenceAEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorSequenceA.LiveEditorSequenceAUc liveEditorSequenceA = new();
                    liveEditorSequenceA.BindFunction(FxModel);
                    liveEditorSequenceA.Owner = Application.Current.MainWindow;
                    liveEditorSequenceA.ShowDialog();
                    break;

                case "OpenSequenceBEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorSequenceB.LiveEditorSequenceBUc liveEditorSequenceB = new();
                    liveEditorSequenceB.BindFunction(FxModel);
                    liveEditorSequenceB.Owner = Application.Current.MainWindow;
                    liveEditorSequenceB.ShowDialog();
                    break;

                case "OpenCtrlLuxEditor":
                    FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCtrlLux.LiveEditorCtrlLuxUc liveEditorCtrlLux = new();
                    liveEditorCtrlLux.BindFunction(FxModel);
                    liveEditorCtrlLux.Owner = Application.Current.MainWindow;
                    liveEditorCtrlLux.ShowDialog();
                    break;

                case "OpenBasicEditor":
                    LiveEditorBasicUc liveEditorBasic = new();
                    liveEditorBasic.BindFunction(FxModel);
                    liveEditorBasic.Owner = Application.Current.MainWindow;
                    liveEditorBasic.ShowDialog();
                    break;

                // Unlike the other editors, this one is bound to both the model's RtcLocal part
                // and the model itself.
                case "OpenRtcLocal":
                    RtcLocalEditor liveEditorRtcLocal = new();
                    liveEditorRtcLocal.BindFunction(FxModel.RtcLocal, FxModel);
                    liveEditorRtcLocal.Owner = Application.Current.MainWindow;
                    liveEditorRtcLocal.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Called for each live refresh. It reads the flags again, always updates the state,
        /// disable timer and the level-dependent visibilities, then refreshes each optional section
        /// only if its flag is set. Properties of sections that are not configured keep their
        /// previous values.
        /// </summary>
        protected override void OnUpdateLive()
        {
            // The flags are read on each refresh rather than cached from OnBind. Visibilities set
            // in OnBind are not recomputed, though.
            var cfgFlag = (FnEnums.CfgFlagEnum)FxModel.Flags.Content.Value;
            State = GetValueStr(FxModel.Status.State);
            TimerDisable = GetValueStr(FxModel.Status.TimerDisableLive);
            // A dimmer at level 0 shows LevelOn. At level 40, or in OnOff mode, it is collapsed.
            LevelOnVisibility = (!cfgFlag.HasFlag(FnEnums.CfgFlagEnum.OnOff) && FxModel.Status.Level.CurrentValue == 0) ? Visibility.Visible : Visibility.Collapsed;
            LevelManualVisibility = cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLux) ? Visibility.Visible : Visibility.Collapsed;
            // IsForced is given the status flags, not the configuration flags held in cfgFlag.
            LastLevelBeforeForceVisibility = SmartLightEnum.IsForced(FxModel.Status.Flags.CurrentValue) ? Visibility.Visible : Visibility.Collapsed;
            // Level, LevelOn, LevelManual and TimerRefresh are refreshed only outside OnOff mode.
            // This matches the label choice in OnBind.
            if (!cfgFlag.HasFlag(FnEnums.CfgFlagEnum.OnOff))
            {
                Level = GetValueStr(FxModel.Status.Level);
                LevelOn = GetValueStr(FxModel.Status.LevelOn);
                LevelManual = GetValueStr(FxModel.Status.LevelManual);
                TimerRefresh = GetValueStr(FxModel.Status.TimerRefreshLive);
                // A stored 0 shows the localized Off text; any other value, for example 55, shows
                // the GetValueStr text for that value.
                LastLevelBeforeForce = FxModel.Status.LastLevelBeforeForce.CurrentValue == 0 ? Keys.Function.SmartLight.State.S01Off.Localize() : GetValueStr(FxModel.Status.LastLevelBeforeForce);
            }
            else
            {
                // In OnOff mode any non-zero stored level shows the localized On text, so 55 and
                // 100 both read as On.
                LastLevelBeforeForce = FxModel.Status.LastLevelBeforeForce.CurrentValue == 0 ? Keys.Function.SmartLight.State.S01Off.Localize() : Keys.Function.SmartLight.State.S02On.Localize();
            }

            // Each flag-gated block below matches a visibility set from the same flag in OnBind.
            // Values outside a configured section are never refreshed.
            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.EnergySave))
            {
                EnergySaveState = SmartLightEnum.GetStateEnergySaveString(FxModel.EnergySaveStatus.State.CurrentValue);
                EnergySaveTimer = GetValueStr(FxModel.EnergySaveStatus.Timer);
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.RoomOccupancy))
            {
                OccupancyState = SmartLightEnum.GetStateOccupancyString(FxModel.RoomOccupancyStatus.State.CurrentValue);
                OccupancyDelayOff = GetValueStr(FxModel.RoomOccupancyStatus.DelayOffLive);
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorOutdoorLight))
            {
                OutdoorLightState = SmartLightEnum.GetStateCompString(FxModel.OutdoorLightStatus.State.CurrentValue);
                OutdoorLightDelayOn = GetValueStr(FxModel.OutdoorLightStatus.DelayOnLive);
                OutdoorLightDelayOff = GetValueStr(FxModel.OutdoorLightStatus.DelayOffLive);
                // While LuxInv is true, the literal "NULL" replaces the lux reading.
                if(FxModel.OutdoorLightStatus.LuxInv.CurrentValue)
                {
                    OutdoorLightLux = "NULL";
                }
                else
                {
                    OutdoorLightLux = DetailFunctionHelper.GetCurrentLiveValue(FxModel.OutdoorLightStatus.Lux);
                }
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SensorRoomLight))
            {
                RoomLightState = SmartLightEnum.GetStateCompString(FxModel.RoomLightStatus.State.CurrentValue);
                RoomLightDelayOn = GetValueStr(FxModel.RoomLightStatus.DelayOnLive);
                RoomLightDelayOff = GetValueStr(FxModel.RoomLightStatus.DelayOffLive);
                // Same as the outdoor sensor: while LuxInv is true, "NULL" replaces the room lux
                // reading.
                if(FxModel.RoomLightStatus.LuxInv.CurrentValue)
                {
                    RoomLightLux = "NULL";
                }
                else
                {
                    RoomLightLux = DetailFunctionHelper.GetCurrentLiveValue(FxModel.RoomLightStatus.Lux);
                }
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceA))
            {
                SeqAState = SmartLightEnum.GetStateSequenceString(FxModel.SequenceAStatus.State.CurrentValue);
                // Rendered as current step over step count; for example, step 3 of 8 gives "3/8".
                SeqAStep = $"{FxModel.SequenceAStatus.Step.CurrentValue}/{FxModel.SequenceAStatus.Steps.CurrentValue}";
                SeqADelay = GetValueStr(FxModel.SequenceAStatus.DelayLive);
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.SequenceB))
            {
                SeqBState = SmartLightEnum.GetStateSequenceString(FxModel.SequenceBStatus.State.CurrentValue);
                // The step uses the same current/total format as sequence A.
                SeqBStep = $"{FxModel.SequenceBStatus.Step.CurrentValue}/{FxModel.SequenceBStatus.Steps.CurrentValue}";
                SeqBDelay = GetValueStr(FxModel.SequenceBStatus.DelayLive);
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.Tc))
            {
                TcState = SmartLightEnum.GetStateTableTcString(FxModel.TableTcStatus.State.CurrentValue);
                TcDisable = GetValueStr(FxModel.TableTcStatus.TimerDisableLive);
                // This is the only value that passes the model's dynamic settings to a formatter.
                Tc = DetailFunctionHelper.GetTcLiveValue(FxModel.TableTcStatus.Tc.CurrentValue, FxModel.GetDynamicSettings());
                TcAuto = DetailFunctionHelper.GetCurrentLiveValue(FxModel.TableTcStatus.TcAuto);
                TcManual = DetailFunctionHelper.GetCurrentLiveValue(FxModel.TableTcStatus.TcManual);
            }

            if (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLux))
            {
                CtrlLuxState = SmartLightEnum.GetStateCtrlLuxString(FxModel.CtrlLuxStatus.State.CurrentValue);
                CtrlLuxTarget = GetValueStr(FxModel.CtrlLuxStatus.LuxTarget);
                CtrlLuxEstimated = GetValueStr(FxModel.CtrlLuxStatus.LuxEstimated);
                CtrlLuxLevel = GetValueStr(FxModel.CtrlLuxStatus.Level);
                CtrlLuxLevel1 = GetValueStr(FxModel.CtrlLuxStatus.Level1);
                CtrlLuxLevel2 = GetValueStr(FxModel.CtrlLuxStatus.Level2);
                CtrlLuxCalTimeout = GetValueStr(FxModel.CtrlLuxStatus.TimerCalibrationLive);
                CtrlLuxDisable = GetValueStr(FxModel.CtrlLuxStatus.TimerManualLive);
                // It uses the main status level: level 0 hides the CtrlLux level, and any positive
                // level shows it. This replaces the seed value copied from ConstantVisibility at
                // bind time.
                CtrlLuxLevelVisibility = FxModel.Status.Level.CurrentValue == 0 ? Visibility.Collapsed : Visibility.Visible;
                // Level 1 needs a positive level plus either the two-step or the hysteresis flag.
                // Level 30 with hysteresis shows level, level 1 and level 2; level 0 hides all
                // three.
                CtrlLuxLevel1Visibility = (FxModel.Status.Level.CurrentValue > 0 && (cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLuxTwoSteps) || cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLuxHysteresis))) ? Visibility.Visible : Visibility.Collapsed;
                // Level 2 needs a positive level and the hysteresis flag. The two-step flag alone
                // leaves it collapsed.
                CtrlLuxLevel2Visibility = (FxModel.Status.Level.CurrentValue > 0 && cfgFlag.HasFlag(FnEnums.CfgFlagEnum.CtrlLuxHysteresis)) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
