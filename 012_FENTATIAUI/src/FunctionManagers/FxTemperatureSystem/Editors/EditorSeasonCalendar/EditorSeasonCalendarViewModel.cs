/*
 * Edits the winter and summer start and end dates of a temperature-system function, which the
 * model stores as separate month and day integers. OnReload and OnDefault fill the eight integers
 * from the stored or default values. They then turn each month/day pair into a DateTime in the
 * current year for the date pickers. The DateTime properties are the edited side: OnCheckData
 * copies their month and day back into the integers before comparing them with the stored values.
 * OnSave calls OnCheckData to do that sync, writes all eight values when anything differs, and
 * sends them to the controller when live.
 */
using System;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorSeasonCalendar;

public class EditorSeasonCalendarViewModel : EditorVm
{
    /// <summary>
    /// Null until OnLoad runs, or when the function is not a temperature system; OnReload,
    /// OnDefault, OnCheckData and OnSave all return early on null.
    /// </summary>
    private FnTemperatureSystem _fxModel;
    /// <summary>
    /// These four DateTime fields back the date pickers; only their month and day are read back,
    /// and the year is whatever GetDataTime chose.
    /// </summary>
    private DateTime _winterStartDateTime;
    private DateTime _winterEndDateTime;
    private DateTime _summerStartDateTime;
    private DateTime _summerEndDateTime;
    /// <summary>
    /// These month and day integers mirror the model's stored format and are re-derived from the
    /// DateTime fields in OnCheckData.
    /// </summary>
    private int _winterStartMonth;
    private int _winterStartDay;
    private int _winterEndMonth;
    private int _winterEndDay;
    private int _summerStartMonth;
    private int _summerStartDay;
    private int _summerEndMonth;
    private int _summerEndDay;
    
    public EditorSeasonCalendarViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0,
        bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
    {
    }

    public FnTemperatureSystem FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    protected override void OnLoad()
    {
        // No labels or values are read here; values arrive later in OnReload.
        FxModel = FxBase as FnTemperatureSystem;
    }

    /// <summary>
    /// Converts a 1-based month and day into a date of the current year by offsetting from 1
    /// January. Example: month 3, day 15 becomes offsets 2 and 14, so 1 January plus two months is
    /// 1 March, and plus 14 days is 15 March. A day past the month's end spills over: month 2, day
    /// 30 in a non-leap year gives 2 March, and month 2, day 29 gives 29 February only in a leap
    /// year.
    /// </summary>
    private DateTime GetDataTime(int month, int day)
    {
        // The decrements turn the 1-based inputs into offsets; a month or day of 0 moves the date
        // before 1 January of the current year.
        month--;
        day--;
        DateTime now = new DateTime(DateTime.Now.Year, 1, 1);
        DateTime dt = now.AddMonths(month);
        return dt.AddDays(day);
    }

    protected override void OnReload()
    {
        if (FxModel == null)
            return;

        WinterStartMonth = FxModel.SeasonRtc.WinterStartMonth.CurrentValue;
        WinterStartDay = FxModel.SeasonRtc.WinterStartDay.CurrentValue;
        WinterEndMonth = FxModel.SeasonRtc.WinterEndMonth.CurrentValue;
        WinterEndDay = FxModel.SeasonRtc.WinterEndDay.CurrentValue;

        SummerStartMonth = FxModel.SeasonRtc.SummerStartMonth.CurrentValue;
        SummerStartDay = FxModel.SeasonRtc.SummerStartDay.CurrentValue;
        SummerEndMonth = FxModel.SeasonRtc.SummerEndMonth.CurrentValue;
        SummerEndDay = FxModel.SeasonRtc.SummerEndDay.CurrentValue;

        // Dates are built after the integers so the pickers show the freshly loaded values,
        // replacing any unsaved picker edits.
        WinterStartDateTime = GetDataTime(WinterStartMonth, WinterStartDay);
        WinterEndDateTime = GetDataTime(WinterEndMonth, WinterEndDay);
        SummerStartDateTime = GetDataTime(SummerStartMonth, SummerStartDay);
        SummerEndDateTime = GetDataTime(SummerEndMonth, SummerEndDay);
    }

    protected override void OnDefault()
    {
        if (FxModel == null)
            return;

        WinterStartMonth = FxModel.SeasonRtc.WinterStartMonth.Default;
        WinterStartDay = FxModel.SeasonRtc.WinterStartDay.Default;
        WinterEndMonth = FxModel.SeasonRtc.WinterEndMonth.Default;
        WinterEndDay = FxModel.SeasonRtc.WinterEndDay.Default;
        SummerStartMonth = FxModel.SeasonRtc.SummerStartMonth.Default;
        SummerStartDay = FxModel.SeasonRtc.SummerStartDay.Default;
        SummerEndMonth = FxModel.SeasonRtc.SummerEndMonth.Default;
        SummerEndDay = FxModel.SeasonRtc.SummerEndDay.Default;

        // Same conversion as OnReload, so the defaults appear in the pickers without being saved.
        WinterStartDateTime = GetDataTime(WinterStartMonth, WinterStartDay);
        WinterEndDateTime = GetDataTime(WinterEndMonth, WinterEndDay);
        SummerStartDateTime = GetDataTime(SummerStartMonth, SummerStartDay);
        SummerEndDateTime = GetDataTime(SummerEndMonth, SummerEndDay);
    }

    protected override bool OnCheckData()
    {
        if (FxModel == null)
            return false;

        // This has a side effect: the integers are overwritten from the pickers. Example: a winter
        // start picked as 20 November sets WinterStartMonth to 11 and WinterStartDay to 20.
        WinterStartMonth = WinterStartDateTime.Date.Month;
        WinterStartDay = WinterStartDateTime.Date.Day;
        WinterEndMonth = WinterEndDateTime.Date.Month;
        WinterEndDay = WinterEndDateTime.Date.Day;
        SummerStartMonth = SummerStartDateTime.Date.Month;
        SummerStartDay = SummerStartDateTime.Date.Day;
        SummerEndMonth = SummerEndDateTime.Date.Month;
        SummerEndDay = SummerEndDateTime.Date.Day;

        // Any one of the eight integers differing from its stored current value counts as a
        // change.
        return WinterStartMonth != FxModel.SeasonRtc.WinterStartMonth.CurrentValue ||
               WinterStartDay != FxModel.SeasonRtc.WinterStartDay.CurrentValue ||
               WinterEndMonth != FxModel.SeasonRtc.WinterEndMonth.CurrentValue ||
               WinterEndDay != FxModel.SeasonRtc.WinterEndDay.CurrentValue ||
               SummerStartMonth != FxModel.SeasonRtc.SummerStartMonth.CurrentValue ||
               SummerStartDay != FxModel.SeasonRtc.SummerStartDay.CurrentValue ||
               SummerEndMonth != FxModel.SeasonRtc.SummerEndMonth.CurrentValue ||
               SummerEndDay != FxModel.SeasonRtc.SummerEndDay.CurrentValue;
    }

    protected override void OnSave()
    {
        if (FxModel == null)
            return;

        // Calling OnCheckData first both syncs the integers from the pickers and decides whether
        // anything needs writing. Without it, the values written below would not reflect the
        // latest picker edits.
        if (OnCheckData())
        {
            // All eight values are written when any one changed, and a live editor sends them
            // under the single SeasonRtc ParameterId.
            FxModel.SeasonRtc.WinterStartMonth.Value = WinterStartMonth;
            FxModel.SeasonRtc.WinterStartDay.Value = WinterStartDay;
            FxModel.SeasonRtc.WinterEndMonth.Value = WinterEndMonth;
            FxModel.SeasonRtc.WinterEndDay.Value = WinterEndDay;
            FxModel.SeasonRtc.SummerStartMonth.Value = SummerStartMonth;
            FxModel.SeasonRtc.SummerStartDay.Value = SummerStartDay;
            FxModel.SeasonRtc.SummerEndMonth.Value = SummerEndMonth;
            FxModel.SeasonRtc.SummerEndDay.Value = SummerEndDay;

            if (IsLive)
                OptManager.SendParameterDataToController(FxModel.SeasonRtc.ParameterId.Value);
        }
    }

    /// <summary>
    /// DateTime.Equals compares the full tick value, including time of day, so the setter notifies
    /// only on a real change.
    /// </summary>
    public DateTime WinterStartDateTime
    {
        get => _winterStartDateTime;
        set
        {
            if (DateTime.Equals(_winterStartDateTime, value)) return;
            _winterStartDateTime = value;
            OnPropertyChanged();
        }
    }

    public DateTime WinterEndDateTime
    {
        get => _winterEndDateTime;
        set
        {
            if (DateTime.Equals(_winterEndDateTime, value)) return;
            _winterEndDateTime = value;
            OnPropertyChanged();
        }
    }

    public DateTime SummerStartDateTime
    {
        get => _summerStartDateTime;
        set
        {
            if (DateTime.Equals(_summerStartDateTime, value)) return;
            _summerStartDateTime = value;
            OnPropertyChanged();
        }
    }

    public DateTime SummerEndDateTime
    {
        get => _summerEndDateTime;
        set
        {
            if (DateTime.Equals(_summerEndDateTime, value)) return;
            _summerEndDateTime = value;
            OnPropertyChanged();
        }
    }

    public int WinterStartMonth
    {
        get => _winterStartMonth;
        set
        {
            if (_winterStartMonth == value) return;
            _winterStartMonth = value;
            OnPropertyChanged();
        }
    }

    public int WinterStartDay
    {
        get => _winterStartDay;
        set
        {
            if (_winterStartDay == value) return;
            _winterStartDay = value;
            OnPropertyChanged();
        }
    }

    public int WinterEndMonth
    {
        get => _winterEndMonth;
        set
        {
            if (_winterEndMonth == value) return;
            _winterEndMonth = value;
            OnPropertyChanged();
        }
    }

    public int WinterEndDay
    {
        get => _winterEndDay;
        set
        {
            if (_winterEndDay == value) return;
            _winterEndDay = value;
            OnPropertyChanged();
        }
    }

    public int SummerStartMonth
    {
        get => _summerStartMonth;
        set
        {
            if (_summerStartMonth == value) return;
            _summerStartMonth = value;
            OnPropertyChanged();
        }
    }

    public int SummerStartDay
    {
        get => _summerStartDay;
        set
        {
            if (_summerStartDay == value) return;
            _summerStartDay = value;
            OnPropertyChanged();
        }
    }


    public int SummerEndMonth
    {
        get => _summerEndMonth;
        set
        {
            if (_summerEndMonth == value) return;
            _summerEndMonth = value;
            OnPropertyChanged();
        }
    }

    public int SummerEndDay
    {
        get => _summerEndDay;
        set
        {
            if (_summerEndDay == value) return;
            _summerEndDay = value;
            OnPropertyChanged();
        }
    }

}
