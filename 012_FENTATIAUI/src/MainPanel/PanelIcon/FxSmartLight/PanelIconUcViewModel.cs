/*
 * Turns a smart-light function's configuration word and live status words into a set of bindable
 * status icons for the main panel. The constructor resolves the element to the predefined
 * smart-light function and builds each icon once, with its image path and tooltip. It also uses
 * the configuration flags to decide which four-state icons are visible. The OnReload override then
 * reads the status flags and disabled-flags words, updates each icon's Bit or four-state flags,
 * and swaps the lamp icon to match the lamp mode. When the element does not resolve to a
 * smart-light function, the constructor returns before any icon exists and OnReload does nothing,
 * so every icon property stays null.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSmartLight;

/// <summary>
/// Only _fxModel is read from the model; all other state is icon objects that bindings observe
/// through the properties at the bottom. OnReload mutates those objects or replaces IconOnOff.
/// </summary>
public class PanelIconUcViewModel : PanelIconBaseViewModel
{
    /// <summary>
    /// Null when the element is not a function or its predefined function is not FnSmartLight; both
    /// the constructor and OnReload test it before touching any icon.
    /// </summary>
    private readonly FnSmartLight? _fxModel;

    /// <summary>
    /// Unlike the other icon fields, this one is not set in the constructor; it is first assigned
    /// in OnReload, so before the first reload IconOnOff is null even for a valid smart light.
    /// </summary>
    private IconItem _iconOnOff;
    private IconItem _forceOn;
    private IconItem _forceOff;
    private IconItem _forceVal;
    private IconItem _timerDisable;
    private IconItem _timerRefresh;
    private IconItem _seqARunning;
    private IconItem _seqBRunning;
    private IconItem _seqAPaused;
    private IconItem _seqBPaused;
    private IconItem _seqADisabled;
    private IconItem _seqBDisabled;
    private IconItem _stressLight;
    private IconItem _calibrating;
    private IconItem _disCal;
    /// <summary>
    /// Four-state icons carry an off, on, off-disabled and on-disabled image and tooltip, and are
    /// driven in OnReload through SetFlags rather than a single Bit.
    /// </summary>
    private IconItem4 _digAutomation;
    private IconItem4 _timerEs;
    private IconItem4 _roomOccupancy;
    private IconItem4 _roomLight;
    private IconItem4 _outdoorLight;
    private IconItem4 _corridorLight;

    /// <summary>
    /// Build order matters: _fxModel must be resolved before the flags word is read, and every icon
    /// must exist before OnReload assigns Bit or calls SetFlags on it.
    /// </summary>
    public PanelIconUcViewModel(IElement iEle) : base(iEle)
    {
        // The as casts give null instead of throwing, both for an element that is not an IFunction
        // and for a predefined function of another type; the early return below handles either
        // case.
        _fxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnSmartLight;
        if (_fxModel == null)
            return;

        // The configuration word is read only here, so icon visibility is fixed for the life of
        // this view model; OnReload never touches IconVisible.
        var cfgFlags = (SmartLightEnum.CfgFlagEnum)_fxModel.Flags.Content.Value;

        // Each single-state icon takes its tooltip from the flag-string table, keyed by the same
        // flag bit that OnReload later uses to set its Bit; keep the two in step when adding an
        // icon.
        ForceOn = new IconItem("MainPanel/Functions/Status/SmartLight/ForceOn.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.ForceOn));
        ForceOff = new IconItem("MainPanel/Functions/Status/SmartLight/ForceOff.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.ForceOff));
        ForceVal = new IconItem("MainPanel/Functions/Status/SmartLight/ForceValue.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.ForceValue));
        TimerDisable = new IconItem("MainPanel/Functions/Status/SmartLight/DisableTimerRunning.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.DisableTimer));
        TimerRefresh = new IconItem("MainPanel/Functions/Status/SmartLight/TimerOutputRefreshRunning.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.TimerOutputRefresh));
        // The sequence icons take tooltips from the disabled-flags table. Paused and disabled
        // icons for one sequence share the SeqADis or SeqBDis string, and differ only by image and
        // by the bit combination OnReload tests.
        SeqARunning = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceProgressA.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqA));
        SeqBRunning = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceProgressB.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqB));
        SeqAPaused = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceAPaused.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqADis));
        SeqBPaused = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceBPaused.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqBDis));
        SeqADisabled = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceADisabled.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqADis));
        SeqBDisabled = new IconItem("MainPanel/Functions/Status/SmartLight/SequenceBDisabled.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.SeqBDis));
        StressLight = new IconItem("MainPanel/Functions/Status/SmartLight/StressLightProgress.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.StressLight));
        Calibrating = new IconItem("MainPanel/Functions/Status/SmartLight/CalibrateRoomLuxmeter.svg", SmartLightEnum.GetFlagString((int)SmartLightEnum.FlagEnum.Calibrating));
        // The calendar icon is keyed by the CalendarDis bit of the disabled-flags word, not the
        // main flags word.
        DisCal = new IconItem("MainPanel/Functions/Status/SmartLight/CalendarDisabled.svg", SmartLightEnum.GetFlagDisString((int)SmartLightEnum.FlagDisEnum.CalendarDis));

        // Unlike the five icons after it, this one is visible regardless of the configuration
        // word; its tooltips come from localization keys rather than the flag-string tables.
        DigAutomation = new IconItem4
        {
            IconVisible = true,
            IconOff = "MainPanel/Functions/Status/Motor/DigitalAutomationOff.svg",
            IconOn = "MainPanel/Functions/Status/Motor/DigitalAutomationOn.svg",
            IconOffDis = "MainPanel/Functions/Status/Motor/DigitalAutomationOffDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/Motor/DigitalAutomationOnDisabled.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconDigAut.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconDigAut.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconDigAut.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconDigAut.OnDis
        };
        // Visibility follows one configuration bit per icon. For example, a word with
        // RoomOccupancy set but RoomLight clear shows the occupancy icon and hides the room-light
        // icon.
        TimerEs = new IconItem4
        {
            IconVisible = cfgFlags.HasFlag(SmartLightEnum.CfgFlagEnum.TimerEs),
            IconOff = "MainPanel/Functions/Status/SmartLight/EnergySaveTimerNotRunning.svg",
            IconOn = "MainPanel/Functions/Status/SmartLight/EnergySaveTimerRunning.svg",
            IconOffDis = "MainPanel/Functions/Status/SmartLight/EnergySaveTimerDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/SmartLight/EnergySaveTimerPaused.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconTimerEs.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconTimerEs.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconTimerEs.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconTimerEs.OnDis
        };
        // Visible only when the RoomOccupancy configuration bit is set; its on/off and disabled
        // state comes from the matching pair of bits in the disabled-flags word.
        RoomOccupancy = new IconItem4
        {
            IconVisible = cfgFlags.HasFlag(SmartLightEnum.CfgFlagEnum.RoomOccupancy),
            IconOff = "MainPanel/Functions/Status/SmartLight/RoomOccupancyOff.svg",
            IconOn = "MainPanel/Functions/Status/SmartLight/RoomOccupancyOn.svg",
            IconOffDis = "MainPanel/Functions/Status/SmartLight/RoomOccupancyOffDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/SmartLight/RoomOccupancyOnDisabled.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconRoomOccupancy.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconRoomOccupancy.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconRoomOccupancy.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconRoomOccupancy.OnDis
        };
        // Visible only when the RoomLight configuration bit is set; state comes from the RoomLight
        // and RoomLightDis bits on reload.
        RoomLight = new IconItem4
        {
            IconVisible = cfgFlags.HasFlag(SmartLightEnum.CfgFlagEnum.RoomLight),
            IconOff = "MainPanel/Functions/Status/SmartLight/RoomHighLightOff.svg",
            IconOn = "MainPanel/Functions/Status/SmartLight/RoomHighLightOn.svg",
            IconOffDis = "MainPanel/Functions/Status/SmartLight/RoomHighLightOffDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/SmartLight/RoomHighLightOnDisabled.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconRoomLight.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconRoomLight.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconRoomLight.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconRoomLight.OnDis
        };
        // Visible only when the OutdoorLight configuration bit is set; state comes from the
        // OutdoorLight and OutdoorLightDis bits on reload.
        OutdoorLight = new IconItem4
        {
            IconVisible = cfgFlags.HasFlag(SmartLightEnum.CfgFlagEnum.OutdoorLight),
            IconOff = "MainPanel/Functions/Status/SmartLight/DayTimeOff.svg",
            IconOn = "MainPanel/Functions/Status/SmartLight/DayTimeOn.svg",
            IconOffDis = "MainPanel/Functions/Status/SmartLight/DayTimeOffDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/SmartLight/DayTimeOnDisabled.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconOutdoorLight.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconOutdoorLight.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconOutdoorLight.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconOutdoorLight.OnDis
        };
        // Visible only when the CorridorLight configuration bit is set; state comes from the
        // CorridorLight and CorridorLightDis bits on reload.
        CorridorLight = new IconItem4
        {
            IconVisible = cfgFlags.HasFlag(SmartLightEnum.CfgFlagEnum.CorridorLight),
            IconOff = "MainPanel/Functions/Status/SmartLight/CorridorLightOff.svg",
            IconOn = "MainPanel/Functions/Status/SmartLight/CorridorLightOn.svg",
            IconOffDis = "MainPanel/Functions/Status/SmartLight/CorridorLightOffDisabled.svg",
            IconOnDis = "MainPanel/Functions/Status/SmartLight/CorridorLightOnDisabled.svg",
            TooltipOff = (string)Keys.Function.SmartLight.Live.IconCorridorLight.Off,
            TooltipOn = (string)Keys.Function.SmartLight.Live.IconCorridorLight.On,
            TooltipOffDis = (string)Keys.Function.SmartLight.Live.IconCorridorLight.OffDis,
            TooltipOnDis = (string)Keys.Function.SmartLight.Live.IconCorridorLight.OnDis
        };
    }

    /// <summary>
    /// Reads the status words fresh on each call, so every icon reflects only the latest values. It
    /// relies on the constructor having created the icons, which the null check on _fxModel
    /// guarantees.
    /// </summary>
    protected override void OnReload()
    {
        if (_fxModel == null)
            return;

        // Both status values are cast straight to flag enums. HasFlag is then true only when every
        // bit of the tested member is set in the word.
        var flagsDis = (SmartLightEnum.FlagDisEnum)_fxModel.Status.FlagsDis.Value;
        var flags = (SmartLightEnum.FlagEnum)_fxModel.Status.Flags.Value;
        // The on bit only chooses between the on and off variant of whichever lamp image the mode
        // checks below pick.
        var isOn = flags.HasFlag(SmartLightEnum.FlagEnum.On);

        // The plain lamp applies only when neither the Dimmer nor the Constant bit is set, so
        // exactly one of the three mode blocks assigns in the usual case.
        if (!flags.HasFlag(SmartLightEnum.FlagEnum.Dimmer) && !flags.HasFlag(SmartLightEnum.FlagEnum.Constant))
        {
            IconOnOff = isOn
                ? new IconItem("MainPanel/Functions/Status/SmartLight/LampOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.On)
                : new IconItem("MainPanel/Functions/Status/SmartLight/LampOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.Off);
        }

        // The Dimmer and Constant blocks are separate ifs, not else-ifs. If both bits are set, the
        // Constant block runs last and its image wins.
        if (flags.HasFlag(SmartLightEnum.FlagEnum.Dimmer))
        {
            // TcManual is consulted only under Tc: with Tc set it picks manual versus auto;
            // without Tc a set TcManual bit has no effect.
            if (flags.HasFlag(SmartLightEnum.FlagEnum.Tc))
            {
                if (flags.HasFlag(SmartLightEnum.FlagEnum.TcManual))
                {
                    IconOnOff = isOn
                        ? new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerTcManualOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerTcManualOn)
                        : new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerTcManualOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerTcManualOff);
                }
                else
                {
                    IconOnOff = isOn
                        ? new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerTcAutoOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerTcOn)
                        : new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerTcAutoOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerTcOff);
                }
            }
            else
            {
                IconOnOff = isOn
                    ? new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerOn)
                    : new IconItem("MainPanel/Functions/Status/SmartLight/LampDimmerOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.DimmerOff);
            }
        }

        // Mirrors the dimmer branch with constant-mode images. As the last assignment, it
        // overrides the dimmer choice when both mode bits are present.
        if (flags.HasFlag(SmartLightEnum.FlagEnum.Constant))
        {
            // Same Tc/TcManual split as in the dimmer branch: Tc with TcManual gives the manual
            // image, Tc alone the auto image, and no Tc the plain constant image.
            if (flags.HasFlag(SmartLightEnum.FlagEnum.Tc))
            {
                if (flags.HasFlag(SmartLightEnum.FlagEnum.TcManual))
                {
                    IconOnOff = isOn
                        ? new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantTcManualOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantTcManualOn)
                        : new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantTcManualOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantTcManualOff);
                }
                else
                {
                    IconOnOff = isOn
                        ? new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantTcAutoOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantTcOn)
                        : new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantTcAutoOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantTcOff);
                }
            }
            else
            {
                IconOnOff = isOn
                    ? new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantOn.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantOn)
                    : new IconItem("MainPanel/Functions/Status/SmartLight/LampConstantOff.svg", (string)Keys.Function.SmartLight.Live.IconOnOff.ConstantOff);
            }
        }

        // The lamp icon is always marked active: its on/off meaning is carried by the chosen
        // image. The Bit is set after the mode blocks so it lands on the instance just assigned.
        // Each reload builds a new IconItem, so the setter notifies unless IconItem's equality
        // treats the new one as equal.
        IconOnOff.Bit = true;
        // These icons change only through Bit on the instances built in the constructor. The
        // property setters are not called, so any change notification has to come from IconItem
        // itself.
        ForceOn.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.ForceOn);
        ForceOff.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.ForceOff);
        ForceVal.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.ForceValue);
        TimerDisable.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.DisableTimer);
        TimerRefresh.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.TimerOutputRefresh);
        // Each sequence combines its active bit with its disabled bit: active alone means running,
        // both means paused, and disabled alone means disabled. With neither bit set, all three
        // icons for that sequence are off, and at most one of the three is ever on.
        SeqARunning.Bit = flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqA) && !flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqADis);
        SeqBRunning.Bit = flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqB) && !flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqBDis);
        SeqAPaused.Bit = flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqA) && flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqADis);
        SeqBPaused.Bit = flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqB) && flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqBDis);
        SeqADisabled.Bit = !flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqA) && flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqADis);
        SeqBDisabled.Bit = !flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqB) && flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.SeqBDis);
        // Stress-light and calibration icons mirror single bits of the main flags word.
        StressLight.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.StressLight);
        Calibrating.Bit = flags.HasFlag(SmartLightEnum.FlagEnum.Calibrating);
        // Calendar-disabled mirrors one bit of the disabled-flags word.
        DisCal.Bit = flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.CalendarDis);

        // SetFlags takes the disabled bit first and the active bit second, both from the
        // disabled-flags word. Keep that argument order for any new four-state icon. Visibility
        // set in the constructor is left unchanged here.
        TimerEs.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.TimerEsDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.TimerEs));
        // Digital automation follows the same pattern. Being always visible, it shows its state
        // even when the configuration word has no related bit.
        DigAutomation.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.DigAutomationDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.DigAutomation));
        // Room occupancy state: disabled bit RoomOccupancyDis, active bit RoomOccupancy.
        RoomOccupancy.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.RoomOccupancyDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.RoomOccupancy));
        // Room light state: disabled bit RoomLightDis, active bit RoomLight.
        RoomLight.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.RoomLightDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.RoomLight));
        // Outdoor light state: disabled bit OutdoorLightDis, active bit OutdoorLight.
        OutdoorLight.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.OutdoorLightDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.OutdoorLight));
        // Corridor light state: disabled bit CorridorLightDis, active bit CorridorLight.
        CorridorLight.SetFlags(flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.CorridorLightDis), flagsDis.HasFlag(SmartLightEnum.FlagDisEnum.CorridorLight));
    }

    /// <summary>
    /// Every property below uses the same setter: it returns early when Equals reports the stored
    /// object unchanged, and otherwise stores the value and raises OnPropertyChanged with the
    /// property's own name. A property therefore notifies only when a different object is assigned.
    /// In this class that happens only for IconOnOff during reload; the others are assigned once,
    /// in the constructor.
    /// </summary>
    public IconItem IconOnOff { get => _iconOnOff; set { if (Equals(_iconOnOff, value)) return; _iconOnOff = value; OnPropertyChanged(nameof(IconOnOff)); } }
    public IconItem ForceOn { get => _forceOn; set { if (Equals(_forceOn, value)) return; _forceOn = value; OnPropertyChanged(nameof(ForceOn)); } }
    public IconItem ForceOff { get => _forceOff; set { if (Equals(_forceOff, value)) return; _forceOff = value; OnPropertyChanged(nameof(ForceOff)); } }
    public IconItem ForceVal { get => _forceVal; set { if (Equals(_forceVal, value)) return; _forceVal = value; OnPropertyChanged(nameof(ForceVal)); } }
    public IconItem TimerDisable { get => _timerDisable; set { if (Equals(_timerDisable, value)) return; _timerDisable = value; OnPropertyChanged(nameof(TimerDisable)); } }
    public IconItem TimerRefresh { get => _timerRefresh; set { if (Equals(_timerRefresh, value)) return; _timerRefresh = value; OnPropertyChanged(nameof(TimerRefresh)); } }
    public IconItem SeqARunning { get => _seqARunning; set { if (Equals(_seqARunning, value)) return; _seqARunning = value; OnPropertyChanged(nameof(SeqARunning)); } }
    public IconItem SeqBRunning { get => _seqBRunning; set { if (Equals(_seqBRunning, value)) return; _seqBRunning = value; OnPropertyChanged(nameof(SeqBRunning)); } }
    public IconItem SeqAPaused { get => _seqAPaused; set { if (Equals(_seqAPaused, value)) return; _seqAPaused = value; OnPropertyChanged(nameof(SeqAPaused)); } }
    public IconItem SeqBPaused { get => _seqBPaused; set { if (Equals(_seqBPaused, value)) return; _seqBPaused = value; OnPropertyChanged(nameof(SeqBPaused)); } }
    public IconItem SeqADisabled { get => _seqADisabled; set { if (Equals(_seqADisabled, value)) return; _seqADisabled = value; OnPropertyChanged(nameof(SeqADisabled)); } }
    public IconItem SeqBDisabled { get => _seqBDisabled; set { if (Equals(_seqBDisabled, value)) return; _seqBDisabled = value; OnPropertyChanged(nameof(SeqBDisabled)); } }
    public IconItem StressLight { get => _stressLight; set { if (Equals(_stressLight, value)) return; _stressLight = value; OnPropertyChanged(nameof(StressLight)); } }
    public IconItem Calibrating { get => _calibrating; set { if (Equals(_calibrating, value)) return; _calibrating = value; OnPropertyChanged(nameof(Calibrating)); } }
    public IconItem DisCal { get => _disCal; set { if (Equals(_disCal, value)) return; _disCal = value; OnPropertyChanged(nameof(DisCal)); } }
    public IconItem4 DigAutomation { get => _digAutomation; set { if (Equals(_digAutomation, value)) return; _digAutomation = value; OnPropertyChanged(nameof(DigAutomation)); } }
    public IconItem4 TimerEs { get => _timerEs; set { if (Equals(_timerEs, value)) return; _timerEs = value; OnPropertyChanged(nameof(TimerEs)); } }
    public IconItem4 RoomOccupancy { get => _roomOccupancy; set { if (Equals(_roomOccupancy, value)) return; _roomOccupancy = value; OnPropertyChanged(nameof(RoomOccupancy)); } }
    public IconItem4 RoomLight { get => _roomLight; set { if (Equals(_roomLight, value)) return; _roomLight = value; OnPropertyChanged(nameof(RoomLight)); } }
    public IconItem4 OutdoorLight { get => _outdoorLight; set { if (Equals(_outdoorLight, value)) return; _outdoorLight = value; OnPropertyChanged(nameof(OutdoorLight)); } }
    public IconItem4 CorridorLight { get => _corridorLight; set { if (Equals(_corridorLight, value)) return; _corridorLight = value; OnPropertyChanged(nameof(CorridorLight)); } }
}
