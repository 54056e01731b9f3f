/*
 * Edits a recurrence schedule for one of two activity types: a time of day plus weekday, day and
 * month selections held as int bitmasks. The masks are the stored form, and lists of boxed
 * single-bit ints are the form handed to selection editors; the "Open" panel command expands each
 * mask into a list and "Close" folds the lists back into masks. Assigning a new list instance to
 * WeekDays, Days or Months also recomputes its mask at once. Labels start from localization key
 * constants and the three maps come from RtcHelper.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.Rtc
{
    public class RtcViewModel : BaseViewModel
    {
        /// <summary>
        /// Only one of the two activities is set, by the matching constructor; the parameterless
        /// constructor leaves both null, so Reload changes nothing.
        /// </summary>
        private readonly FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc.Activity _act1;

        private readonly FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset.Activity _act2;

        private Visibility _RtcVisibility;
        private bool _ShowRecurrence;
        private int _gEnvRecurrenceDayTime;
        /// <summary>
        /// The three maps are filled only by the activity constructors and stay null after the
        /// parameterless one.
        /// </summary>
        private IDictionary<int, string> _WeekDaysMap;
        private IDictionary<int, string> _DaysMap;
        private IDictionary<int, string> _MonthsMap;
        /// <summary>
        /// Selections as lists of boxed single-bit ints; null until the first "Open" or an
        /// assignment from a binding.
        /// </summary>
        private IList<object> _WeekDays;
        private IList<object> _Days;
        private IList<object> _Months;
        /// <summary>
        /// Masks whose set bits are the selected entries; loaded by Reload and rebuilt from the
        /// lists on "Close".
        /// </summary>
        private int _WeekDaysBits;
        private int _DaysBits;
        private int _MonthsBits;
        private PanelCommand _PanelCmd;
        /// <summary>
        /// Labels start as the localization key constants; the three *SelectedTxt fields start
        /// null.
        /// </summary>
        private string _Title = Keys.Rtc.Recurrence.Title;
        private string _EnableTxt = Keys.Rtc.Recurrence.Enable;
        private string _DayTimeTxt = Keys.Rtc.Recurrence.DayTime;
        private string _DaysTxt = Keys.Rtc.Recurrence.Days;
        private string _MonthsTxt = Keys.Rtc.Recurrence.Months;
        private string _WeekDaysTxt = Keys.Rtc.Recurrence.WeekDays;
        private string _NullDaysTxt = Keys.Rtc.Recurrence.NullDays;
        private string _NullMonthsTxt = Keys.Rtc.Recurrence.NullMonths;
        private string _NullWeekDaysTxt = Keys.Rtc.Recurrence.NullWeekDays;
        private string _DaysSelectedTxt;
        private string _MonthsSelectedTxt;
        private string _WeekDaysSelectedTxt;


        /// <summary>
        /// Hidden, with no activity and no maps; DayTime and the masks stay 0 until set.
        /// </summary>
        public RtcViewModel()
        {
            RtcVisibility = Visibility.Collapsed;
            PanelCmd = new PanelCommand(this);
        }

        public RtcViewModel(FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc.Activity act)
        {
            _act1 = act;
            // Visible only when an activity is given; with a null activity Reload skips both
            // branches and the masks stay 0.
            RtcVisibility = _act1 == null ? Visibility.Collapsed : Visibility.Visible;

            PanelCmd = new PanelCommand(this);

            // The maps are loaded before Reload, which only touches DayTime and the masks.
            WeekDaysMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetWeekDaysMap();
            DaysMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetDaysMap();
            MonthsMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetMonthsMap();

            // The lists stay null here; they are built only on "Open".
            Reload();
        }
        public RtcViewModel(FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset.Activity act)
        {
            _act2 = act;
            RtcVisibility = _act2 == null ? Visibility.Collapsed : Visibility.Visible;

            PanelCmd = new PanelCommand(this);

            WeekDaysMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetWeekDaysMap();
            DaysMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetDaysMap();
            MonthsMap = FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.RtcHelper.GetMonthsMap();

            Reload();
        }
        /// <summary>
        /// Collapsed without an activity; nothing else in this class changes it after construction.
        /// </summary>
        public Visibility RtcVisibility
        {
            get { return _RtcVisibility; }
            set
            {
                if (_RtcVisibility == value)
                    return;
                _RtcVisibility = value;
                OnPropertyChanged("RtcVisibility");
            }
        }
        /// <summary>
        /// Copies time and masks from whichever activity is set, overwriting any edits; the lists
        /// are not rebuilt, so an open panel keeps its old selection until the next "Open".
        /// </summary>
        public void Reload()
        {
            if (_act1 != null)
            {
                // Time and the masks are copied as plain ints with no range check.
                DayTime = _act1.Time;
                WeekDaysBits = _act1.WeekDays;
                DaysBits = _act1.Days;
                MonthsBits = _act1.Months;
            }

            // Not an else-if: if both activities were set the second would win, but no constructor
            // sets both.
            if (_act2 != null)
            {
                DayTime = _act2.Time;
                WeekDaysBits = _act2.WeekDays;
                DaysBits = _act2.Days;
                MonthsBits = _act2.Months;
            }
        }

        #region Properties
        /// <summary>
        /// "Open" sets it true and "Close" sets it false.
        /// </summary>
        public bool ShowRecurrence
        {
            get { return _ShowRecurrence; }
            set
            {
                if (_ShowRecurrence == value)
                    return;
                _ShowRecurrence = value;
                OnPropertyChanged("ShowRecurrence");
            }
        }
        /// <summary>
        /// Takes the activity Time unchanged; its unit is not interpreted here.
        /// </summary>
        public int DayTime
        {
            get { return _gEnvRecurrenceDayTime; }
            set
            {
                if (_gEnvRecurrenceDayTime == value)
                    return;
                _gEnvRecurrenceDayTime = value;
                OnPropertyChanged("DayTime");
            }
        }
        public IDictionary<int, string> WeekDaysMap
        {
            get { return _WeekDaysMap; }
            set
            {
                if (Equals(_WeekDaysMap, value))
                    return;
                _WeekDaysMap = value;
                OnPropertyChanged("WeekDaysMap");
            }
        }
        public IDictionary<int, string> DaysMap
        {
            get { return _DaysMap; }
            set
            {
                if (Equals(_DaysMap, value))
                    return;
                _DaysMap = value;
                OnPropertyChanged("DaysMap");
            }
        }
        public IDictionary<int, string> MonthsMap
        {
            get { return _MonthsMap; }
            set
            {
                if (Equals(_MonthsMap, value))
                    return;
                _MonthsMap = value;
                OnPropertyChanged("MonthsMap");
            }
        }
        /// <summary>
        /// Inner wrapper that compares by reference and raises both WeekDays and its own name;
        /// _days, _months and the three mask wrappers follow the same pattern.
        /// </summary>
        private IList<object> _weekDays
        {
            get { return _WeekDays; }
            set
            {
                if (Equals(_WeekDays, value))
                    return;
                _WeekDays = value;
                OnPropertyChanged("WeekDays");
                OnPropertyChanged("_weekDays");
            }
        }
        /// <summary>
        /// Only a different list instance has its mask recomputed; the same instance keeps the old
        /// mask even if its items changed in place, yet WeekDays is still raised so bindings
        /// refresh.
        /// </summary>
        public IList<object> WeekDays
        {
            get { return _weekDays; }
            set
            {
                if (_weekDays != value)
                {
                    // Computed before the list is stored, so a WeekDays change handler already
                    // reads the matching mask.
                    WeekDaysBits = GetBits(value);
                    _weekDays = value;
                }
                OnPropertyChanged("WeekDays");
            }
        }
        private IList<object> _days
        {
            get { return _Days; }
            set
            {
                if (Equals(_Days, value))
                    return;
                _Days = value;
                OnPropertyChanged("Days");
                OnPropertyChanged("_days");
            }
        }
        public IList<object> Days
        {
            get { return _days; }
            set
            {
                if (_days != value)
                {
                    DaysBits = GetBits(value);
                    _days = value;
                }
                OnPropertyChanged("Days");
            }
        }

        private IList<object> _months
        {
            get { return _Months; }
            set
            {
                if (Equals(_Months, value))
                    return;
                _Months = value;
                OnPropertyChanged("Months");
                OnPropertyChanged("_months");
            }
        }
        public IList<object> Months
        {
            get { return _months; }
            set
            {
                if (_months != value)
                {
                    MonthsBits = GetBits(value);
                    _months = value;
                }
                OnPropertyChanged("Months");
            }
        }

        /// <summary>
        /// Returns early when unchanged, so both notifications here fire only on a real change.
        /// </summary>
        private int _weekDaysBits
        {
            get { return _WeekDaysBits; }
            set
            {
                if (_WeekDaysBits == value)
                    return;
                _WeekDaysBits = value;
                OnPropertyChanged("WeekDaysBits");
                OnPropertyChanged("_weekDaysBits");
            }
        }
        /// <summary>
        /// Assigns only when different but always raises WeekDaysBits, so a change raises it twice;
        /// the WeekDays list is not updated here, only on "Open".
        /// </summary>
        public int WeekDaysBits
        {
            get { return _weekDaysBits; }
            set
            {
                if (_weekDaysBits != value)
                {
                    _weekDaysBits = value;
                }
                OnPropertyChanged("WeekDaysBits");
            }
        }
        private int _daysBits
        {
            get { return _DaysBits; }
            set
            {
                if (_DaysBits == value)
                    return;
                _DaysBits = value;
                OnPropertyChanged("DaysBits");
                OnPropertyChanged("_daysBits");
            }
        }
        public int DaysBits
        {
            get { return _daysBits; }
            set
            {
                if (_daysBits != value)
                {
                    _daysBits = value;
                }
                OnPropertyChanged("DaysBits");
            }
        }
        private int _monthsBits
        {
            get { return _MonthsBits; }
            set
            {
                if (_MonthsBits == value)
                    return;
                _MonthsBits = value;
                OnPropertyChanged("MonthsBits");
                OnPropertyChanged("_monthsBits");
            }
        }
        public int MonthsBits
        {
            get { return _monthsBits; }
            set
            {
                if (_monthsBits != value)
                {
                    _monthsBits = value;
                }
                OnPropertyChanged("MonthsBits");
            }
        }

        /// <summary>
        /// ORs every item, so a null list gives 0 and duplicates add nothing. Example: {1, 4, 64}
        /// gives 1|4|64 = 69.
        /// </summary>
        private int GetBits(IList<object> list)
        {
            int bits = 0;
            if (list != null)
            {
                foreach (object data in list)
                {
                    // Unboxing cast: an item that is not a boxed int, such as a string or a long,
                    // throws InvalidCastException.
                    bits = bits | (int)data;
                }
            }
            return bits;
        }
        /// <summary>
        /// Tests all 32 bit positions and adds each set bit as its own value, the inverse of
        /// GetBits. Example: 69 = 1+4+64 gives {1, 4, 64}; a negative mask also yields 1&lt;&lt;31,
        /// which is int.MinValue.
        /// </summary>
        private IList<object> GetList(int bits)
        {
            IList<object> list = new List<object>();
            for (int i = 0; i < 32; i++)
            {
                // At i = 31 this bit is negative, so the test below checks != 0 rather than > 0.
                int bit = 1 << i;
                if ((bits & bit) != 0)
                {
                    // Added as a boxed int so GetBits can cast it back.
                    list.Add(bit);
                }
            }
            return list;
        }

        public PanelCommand PanelCmd
        {
            get { return _PanelCmd; }
            set
            {
                if (Equals(_PanelCmd, value))
                    return;
                _PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }
        /// <summary>
        /// Null or empty commands, unknown names and names in another letter case are ignored.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Open":
                    {
                        ShowRecurrence = true;
                        // GetList returns new list instances, so each setter sees a change and
                        // recomputes its mask, which ends equal to the mask the list was built
                        // from.
                        WeekDays = GetList(WeekDaysBits);
                        Days = GetList(DaysBits);
                        Months = GetList(MonthsBits);
                    }
                    break;
                case "Close":
                    {
                        ShowRecurrence = false;
                        // Folds the edited lists back into masks; if "Open" never ran, the lists
                        // are null and GetBits returns 0, which clears the masks.
                        WeekDaysBits = GetBits(WeekDays);
                        DaysBits = GetBits(Days);
                        MonthsBits = GetBits(Months);
                    }
                    break;
                default:
                    break;
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (string.Equals(_Title, value, StringComparison.Ordinal))
                    return;
                _Title = value;
                OnPropertyChanged("Title");
            }
        }
        public string EnableTxt
        {
            get { return _EnableTxt; }
            set
            {
                if (string.Equals(_EnableTxt, value, StringComparison.Ordinal))
                    return;
                _EnableTxt = value;
                OnPropertyChanged("EnableTxt");
            }
        }
        public string DayTimeTxt
        {
            get { return _DayTimeTxt; }
            set
            {
                if (string.Equals(_DayTimeTxt, value, StringComparison.Ordinal))
                    return;
                _DayTimeTxt = value;
                OnPropertyChanged("DayTimeTxt");
            }
        }
        public string DaysTxt
        {
            get { return _DaysTxt; }
            set
            {
                if (string.Equals(_DaysTxt, value, StringComparison.Ordinal))
                    return;
                _DaysTxt = value;
                OnPropertyChanged("DaysTxt");
            }
        }
        public string MonthsTxt
        {
            get { return _MonthsTxt; }
            set
            {
                if (string.Equals(_MonthsTxt, value, StringComparison.Ordinal))
                    return;
                _MonthsTxt = value;
                OnPropertyChanged("MonthsTxt");
            }
        }
        public string WeekDaysTxt
        {
            get { return _WeekDaysTxt; }
            set
            {
                if (string.Equals(_WeekDaysTxt, value, StringComparison.Ordinal))
                    return;
                _WeekDaysTxt = value;
                OnPropertyChanged("WeekDaysTxt");
            }
        }
        public string NullDaysTxt
        {
            get { return _NullDaysTxt; }
            set
            {
                if (string.Equals(_NullDaysTxt, value, StringComparison.Ordinal))
                    return;
                _NullDaysTxt = value;
                OnPropertyChanged("NullDaysTxt");
            }
        }
        public string NullMonthsTxt
        {
            get { return _NullMonthsTxt; }
            set
            {
                if (string.Equals(_NullMonthsTxt, value, StringComparison.Ordinal))
                    return;
                _NullMonthsTxt = value;
                OnPropertyChanged("NullMonthsTxt");
            }
        }
        public string NullWeekDaysTxt
        {
            get { return _NullWeekDaysTxt; }
            set
            {
                if (string.Equals(_NullWeekDaysTxt, value, StringComparison.Ordinal))
                    return;
                _NullWeekDaysTxt = value;
                OnPropertyChanged("NullWeekDaysTxt");
            }
        }
        public string DaysSelectedTxt
        {
            get { return _DaysSelectedTxt; }
            set
            {
                if (string.Equals(_DaysSelectedTxt, value, StringComparison.Ordinal))
                    return;
                _DaysSelectedTxt = value;
                OnPropertyChanged("DaysSelectedTxt");
            }
        }
        public string MonthsSelectedTxt
        {
            get { return _MonthsSelectedTxt; }
            set
            {
                if (string.Equals(_MonthsSelectedTxt, value, StringComparison.Ordinal))
                    return;
                _MonthsSelectedTxt = value;
                OnPropertyChanged("MonthsSelectedTxt");
            }
        }
        public string WeekDaysSelectedTxt
        {
            get { return _WeekDaysSelectedTxt; }
            set
            {
                if (string.Equals(_WeekDaysSelectedTxt, value, StringComparison.Ordinal))
                    return;
                _WeekDaysSelectedTxt = value;
                OnPropertyChanged("WeekDaysSelectedTxt");
            }
        }
        #endregion
    }
}
