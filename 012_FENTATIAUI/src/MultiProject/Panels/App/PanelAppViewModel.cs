/*
 * Backs an application-settings panel whose values are change-notifying properties bound to the
 * view: temperature unit, week start day, shutdown time, CO2 calibration options, fast-input
 * filtering and relay delay patch time. OnReload fills them from a DataApp record and OnSave
 * writes them back. OnChangeCheck reports whether any differs from a record, and OnCopyFrom takes
 * them from another panel of the same type. These four overrides cover the same nine values, so a
 * new setting must be added to each of them. The CO2 period is held in a WeekDaysViewModel, and
 * its WeekDays value is what gets stored and compared.
 */
namespace FENTATIA.UI.MultiProject.Panels.App;

using System.Collections.Generic;
using System.Windows;
using Localization;
using Keys = FENTATIA.Localization.Keys;
using ObjectModel.Settings.Data;
using static ObjectModel.Settings.DataEnum;
using Model.WorkSpace;
using Controls.Rtc;

public class PanelAppViewModel : PanelBaseViewModel
{
    #region Constructor

    /// <summary>
    /// Builds the option lists and the default panel state. pType, pNum and vm are passed to the
    /// base panel, and vm is also stored in _vm.
    /// </summary>
    public PanelAppViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
    {
        _vm = vm;

        // Keys are the int values that UnitTemperature holds: 0 pairs with the Celsius label and 1
        // with Fahrenheit.
        UnitTemperatureList = new Dictionary<int, string>()
        {
            { 0, "°C" },
            { 1, "°F" },
        };

        // Labels come from Keys.Settings.App. Key 0 pairs with the Sunday entry and 1 with the
        // Monday entry, as WeekStartDay values.
        WeekStartDayList = new Dictionary<int, string>
        {
            [0] = Keys.Settings.App.WeekStartSunday,
            [1] = Keys.Settings.App.WeekStartMonday
        };

        // Read once at construction, so the relay delay patch field is visible only if command
        // debug mode was on when the panel was built.
        RelayDelayPatchTimeVisibility = WorkSpace.CmdDebugMode ? Visibility.Visible : Visibility.Collapsed;

        // Starts at 1 until OnReload supplies the stored period. The SetWeekDays call at the end
        // of the constructor receives the same value.
        Co2Period = new WeekDaysViewModel { WeekDays = 1 };

        // The app settings section starts collapsed, while the CO2 section starts expanded.
        AppSettingsIsCollapsed = true;
        Co2IsCollapsed = false;


        Co2Period.SetWeekDays(1);
    }

    #endregion


    public bool AppSettingsIsCollapsed
    {
        get => _appSettingsIsCollapsed;
        set
        {
            if (_appSettingsIsCollapsed == value) return;
            _appSettingsIsCollapsed = value;
            OnPropertyChanged(nameof(AppSettingsIsCollapsed));
        }
    }

    public bool Co2IsCollapsed
    {
        get => _co2IsCollapsed;
        set
        {
            if (_co2IsCollapsed == value) return;
            _co2IsCollapsed = value;
            OnPropertyChanged(nameof(Co2IsCollapsed));
        }
    }

    #region Method

    /// <summary>
    /// Anything other than a DataApp is ignored. Assigning EnableCo2Cal also refreshes
    /// Co2CalVisibility. WeekDays is set and then SetWeekDays is called with the same stored value,
    /// the same pairing the constructor uses.
    /// </summary>
    protected override void OnReload(BaseData baseData)
    {
        if (baseData is not DataApp data) return;

        UnitTemperature = data.UnitTemperature;
        WeekStartDay = data.WeekStartDay;
        ShutdownTime = data.ShutdownTime;
        EnableCo2Cal = data.EnableCo2Cal;
        Co2Period.WeekDays = data.Co2Period;
        Co2MinLevel = data.Co2MinLevel;
        Co2MinSamples = data.Co2MinSamples;
        FilterFastInput = data.FilterFastInput;
        RelayDelayPatchTime = data.RelayDelayPatchTime;

        Co2Period.SetWeekDays(data.Co2Period);

    }

    /// <summary>
    /// A source of any other panel type leaves this panel untouched. The CO2 period is copied by
    /// its WeekDays value, so the two panels do not share one WeekDaysViewModel.
    /// </summary>
    protected override void OnCopyFrom(PanelBaseViewModel source)
    {
        if (source is not PanelAppViewModel vm) return;

        UnitTemperature = vm.UnitTemperature;
        WeekStartDay = vm.WeekStartDay;
        ShutdownTime = vm.ShutdownTime;
        EnableCo2Cal = vm.EnableCo2Cal;
        Co2Period.WeekDays = vm.Co2Period.WeekDays;
        Co2MinLevel = vm.Co2MinLevel;
        Co2MinSamples = vm.Co2MinSamples;
        FilterFastInput = vm.FilterFastInput;
        RelayDelayPatchTime = vm.RelayDelayPatchTime;
    }

    /// <summary>
    /// Returns true as soon as one of the nine values differs. For example, if only ShutdownTime
    /// differs, 30 against 60, the result is true. A non-DataApp argument yields false, which reads
    /// as no change.
    /// </summary>
    protected override bool OnChangeCheck(BaseData baseData)
    {
        if (baseData is not DataApp dataApp) return false;

        return
            UnitTemperature != dataApp.UnitTemperature ||
            WeekStartDay != dataApp.WeekStartDay ||
            ShutdownTime != dataApp.ShutdownTime ||
            EnableCo2Cal != dataApp.EnableCo2Cal ||
            Co2Period.WeekDays != dataApp.Co2Period ||
            Co2MinLevel != dataApp.Co2MinLevel ||
            Co2MinSamples != dataApp.Co2MinSamples ||
            FilterFastInput != dataApp.FilterFastInput ||
            RelayDelayPatchTime != dataApp.RelayDelayPatchTime;
    }

    /// <summary>
    /// Writes the current values into the given record in place. A record of another type is left
    /// as it is.
    /// </summary>
    protected override void OnSave(BaseData baseData)
    {
        if (baseData is not DataApp dataApp) return;

        dataApp.UnitTemperature = UnitTemperature;
        dataApp.WeekStartDay = WeekStartDay;
        dataApp.ShutdownTime = ShutdownTime;
        dataApp.EnableCo2Cal = EnableCo2Cal;
        dataApp.Co2Period = Co2Period.WeekDays;
        dataApp.Co2MinLevel = Co2MinLevel;
        dataApp.Co2MinSamples = Co2MinSamples;
        dataApp.FilterFastInput = FilterFastInput;
        dataApp.RelayDelayPatchTime = RelayDelayPatchTime;
    }

    #endregion

    public int UnitTemperature
    {
        get => _unitTemperature;
        set
        {
            if (_unitTemperature == value) return;
            _unitTemperature = value;
            OnPropertyChanged(nameof(UnitTemperature));
        }
    }

    public int WeekStartDay
    {
        get => _weekStartDay;
        set
        {
            if (_weekStartDay == value) return;
            _weekStartDay = value;
            OnPropertyChanged(nameof(WeekStartDay));
        }
    }

    public int ShutdownTime
    {
        get => _shutdownTime;
        set
        {
            if (_shutdownTime == value) return;
            _shutdownTime = value;
            OnPropertyChanged(nameof(ShutdownTime));
        }
    }

    public bool EnableCo2Cal
    {
        get => _EnableCo2Cal;
        set
        {
            // Notification is raised only on a real change, but the visibility below is recomputed
            // on every assignment.
            if (_EnableCo2Cal != value)
            {
                _EnableCo2Cal = value;
                OnPropertyChanged(nameof(EnableCo2Cal));
            }

            // Because this runs even for an unchanged value, each assignment, such as in OnReload,
            // keeps Co2CalVisibility in step with the flag.
            Co2CalVisibility = EnableCo2Cal ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public Visibility Co2CalVisibility
    {
        get => _Co2CalVisibility;
        set
        {
            if (_Co2CalVisibility == value) return;
            _Co2CalVisibility = value;
            OnPropertyChanged(nameof(Co2CalVisibility));
        }
    }

    /// <summary>
    /// Replacing the instance raises a notification, but reload, copy and save only read or set its
    /// WeekDays.
    /// </summary>
    public WeekDaysViewModel Co2Period
    {
        get => _co2Period;

        set
        {
            if (Equals(_co2Period, value)) return;
            _co2Period = value;
            OnPropertyChanged(nameof(Co2Period));
        }
    }

    public int Co2MinLevel
    {
        get => _Co2MinLevel;
        set
        {
            if (_Co2MinLevel == value) return;
            _Co2MinLevel = value;
            OnPropertyChanged(nameof(Co2MinLevel));
        }
    }

    public int Co2MinSamples
    {
        get => _Co2MinSamples;
        set
        {
            if (_Co2MinSamples == value) return;
            _Co2MinSamples = value;
            OnPropertyChanged(nameof(Co2MinSamples));
        }
    }

    public bool FilterFastInput
    {
        get => _filterFastInput;
        set
        {
            if (_filterFastInput == value) return;
            _filterFastInput = value;
            OnPropertyChanged(nameof(FilterFastInput));
        }
    }

    public int RelayDelayPatchTime
    {
        get => _relayDelayPatchTime;
        set
        {
            if (_relayDelayPatchTime == value) return;
            _relayDelayPatchTime = value;
            OnPropertyChanged(nameof(RelayDelayPatchTime));
        }
    }

    //RelayDelayPatchTime
    public Visibility RelayDelayPatchTimeVisibility
    {
        get => _CheckEnableManualClick;
        set
        {
            if (_CheckEnableManualClick == value) return;
            _CheckEnableManualClick = value;
            OnPropertyChanged(nameof(RelayDelayPatchTimeVisibility));
        }
    }

    public IDictionary<int, string> UnitTemperatureList
    {
        get => _UnitTemperatureList;
        set
        {
            // Dictionaries compare by reference here, so only assigning a different instance
            // raises a notification. Changing entries inside the dictionary does not.
            if (Equals(_UnitTemperatureList, value)) return;
            _UnitTemperatureList = value;
            OnPropertyChanged(nameof(UnitTemperatureList));
        }
    }

    public IDictionary<int, string> DmdTimeList
    {
        get => _DmdTimeList;
        set
        {
            if (Equals(_DmdTimeList, value)) return;
            _DmdTimeList = value;
            OnPropertyChanged(nameof(DmdTimeList));
        }
    }

    public IDictionary<int, string> WeekStartDayList
    {
        get => _weekStartDayList;
        set
        {
            if (Equals(_weekStartDayList, value)) return;
            _weekStartDayList = value;
            OnPropertyChanged(nameof(WeekStartDayList));
        }
    }

    /// <summary>
    /// Shortcut to the shared WorkSpace instance. The constructor reads it for the debug-mode
    /// check.
    /// </summary>
    private WorkSpace WorkSpace => WorkSpace.Instance;

    private bool _appSettingsIsCollapsed;
    private bool _co2IsCollapsed;
    private int _unitTemperature;
    private int _weekStartDay;
    private int _shutdownTime;
    private int _Co2MinLevel;
    private int _Co2MinSamples;
    private bool _EnableCo2Cal;
    private WeekDaysViewModel _co2Period;
    private int _relayDelayPatchTime;
    private bool _filterFastInput;
    private Visibility _CheckEnableManualClick;
    /// <summary>
    /// Starts Collapsed to match EnableCo2Cal's default of false before any assignment.
    /// </summary>
    private Visibility _Co2CalVisibility = Visibility.Collapsed;
    private IDictionary<int, string> _UnitTemperatureList;
    private IDictionary<int, string> _DmdTimeList;
    private IDictionary<int, string> _weekStartDayList;
}
