/*
 * Holds the editable state of one scheduled (RTC) switch entry in a wizard page, and raises change
 * notifications through OnPropertyChanged from BaseViewModel for each setting. Weekdays, days of
 * the month and months each follow the same pattern: an ObservableCollection lists every choice
 * with its enum key and text, a List<object> holds the chosen enum values, and a computed flag
 * property folds that list into one enum value or unfolds a flag value back into it. The
 * constructor builds all three choice collections and their empty selection lists, and fills the
 * request choices. The flag properties read and clear those lists, so the lists must be non-null
 * before a non-None flag value is assigned.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionRtcActivity;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.Functions.Switch
{
    /// <summary>
    /// Three small item classes at the bottom pair an enum key with its text for the choice
    /// collections.
    /// </summary>
    public class RtcActivityViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing field for AvailableRequest; the constructor replaces it with a filled
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> _availableRequest;

        /// <summary>
        /// Maps each request key to its text. Equality is by reference, so only assigning a
        /// different dictionary raises a change; adding entries to the current one raises nothing.
        /// </summary>
        public Dictionary<string, string> AvailableRequest
        {
            get { return _availableRequest; }
            set { if (Equals(_availableRequest, value)) { return; } _availableRequest = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Sets up the defaults and the choice lists; after it runs, every selection list is empty,
        /// so all three flag properties read as None.
        /// </summary>
        public RtcActivityViewModel()
        {
            // ParamertId and Index start at -1 instead of the default 0; ApplyLevel gets the same
            // value at the end of the constructor.
            ParamertId = -1;
            Index = -1;

            // Goes through the Description setter, so a change notification is raised here.
            Description = Keys.Wizards.Function.Switch.Pages.Rtc.Name;

            // The choice collection and the selection list are separate objects; picking an item
            // does not move it out of WeekDaysCollection, only the List<object> records the
            // selected keys.
            WeekDaysCollection = new ObservableCollection<WeekDaysItem>();
            WeekDaysList = new List<object>();

            // Items are added Sunday to Saturday, the same order the WeekDaysArray setter uses to
            // rebuild the selection list.
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Sunday, Text = Keys.Wizards.CommonEntries.Sunday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Monday, Text = Keys.Wizards.CommonEntries.Monday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Tuesday, Text = Keys.Wizards.CommonEntries.Tuesday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Wednesday, Text = Keys.Wizards.CommonEntries.Wednesday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Thursday, Text = Keys.Wizards.CommonEntries.Thursday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Friday, Text = Keys.Wizards.CommonEntries.Friday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Saturday, Text = Keys.Wizards.CommonEntries.Saturday });

            // All 31 day entries are added whatever the month, so d29 to d31 are offered for every
            // month.
            MonthDaysCollection = new ObservableCollection<MonthDaysItem>();
            MonthDaysList = new List<object>();

            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d01, Text = Keys.Wizards.CommonEntries.Day01 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d02, Text = Keys.Wizards.CommonEntries.Day02 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d03, Text = Keys.Wizards.CommonEntries.Day03 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d04, Text = Keys.Wizards.CommonEntries.Day04 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d05, Text = Keys.Wizards.CommonEntries.Day05 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d06, Text = Keys.Wizards.CommonEntries.Day06 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d07, Text = Keys.Wizards.CommonEntries.Day07 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d08, Text = Keys.Wizards.CommonEntries.Day08 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d09, Text = Keys.Wizards.CommonEntries.Day09 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d10, Text = Keys.Wizards.CommonEntries.Day10 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d11, Text = Keys.Wizards.CommonEntries.Day11 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d12, Text = Keys.Wizards.CommonEntries.Day12 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d13, Text = Keys.Wizards.CommonEntries.Day13 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d14, Text = Keys.Wizards.CommonEntries.Day14 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d15, Text = Keys.Wizards.CommonEntries.Day15 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d16, Text = Keys.Wizards.CommonEntries.Day16 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d17, Text = Keys.Wizards.CommonEntries.Day17 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d18, Text = Keys.Wizards.CommonEntries.Day18 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d19, Text = Keys.Wizards.CommonEntries.Day19 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d20, Text = Keys.Wizards.CommonEntries.Day20 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d21, Text = Keys.Wizards.CommonEntries.Day21 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d22, Text = Keys.Wizards.CommonEntries.Day22 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d23, Text = Keys.Wizards.CommonEntries.Day23 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d24, Text = Keys.Wizards.CommonEntries.Day24 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d25, Text = Keys.Wizards.CommonEntries.Day25 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d26, Text = Keys.Wizards.CommonEntries.Day26 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d27, Text = Keys.Wizards.CommonEntries.Day27 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d28, Text = Keys.Wizards.CommonEntries.Day28 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d29, Text = Keys.Wizards.CommonEntries.Day29 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d30, Text = Keys.Wizards.CommonEntries.Day30 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d31, Text = Keys.Wizards.CommonEntries.Day31 });

            // Twelve month choices follow the same pattern as the weekdays above.
            MonthsCollection = new ObservableCollection<MonthsItem>();
            MonthsList = new List<object>();

            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.January, Text = Keys.Wizards.CommonEntries.January });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.February, Text = Keys.Wizards.CommonEntries.February });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.March, Text = Keys.Wizards.CommonEntries.March });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.April, Text = Keys.Wizards.CommonEntries.April });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.May, Text = Keys.Wizards.CommonEntries.May });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.June, Text = Keys.Wizards.CommonEntries.June });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.July, Text = Keys.Wizards.CommonEntries.July });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.August, Text = Keys.Wizards.CommonEntries.August });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.September, Text = Keys.Wizards.CommonEntries.September });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.October, Text = Keys.Wizards.CommonEntries.October });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.November, Text = Keys.Wizards.CommonEntries.November });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.December, Text = Keys.Wizards.CommonEntries.December });

            // Dictionary.Add throws ArgumentException on a repeated key, so every new request key
            // must be unique.
            AvailableRequest = new Dictionary<string, string>();
            // Keys are the fixed strings Value is compared against; the dictionary value is the
            // text from Keys.
            AvailableRequest.Add("none", Keys.Wizards.Function.Switch.Pages.Rtc.None); 
            AvailableRequest.Add("toggle", Keys.Wizards.Function.Switch.Pages.Rtc.Toggle);
            AvailableRequest.Add("turn_on", Keys.Wizards.Function.Switch.Pages.Rtc.TurnOn);
            AvailableRequest.Add("turn_off", Keys.Wizards.Function.Switch.Pages.Rtc.TurnOff);
            AvailableRequest.Add("automation_toggle", Keys.Wizards.Function.Switch.Pages.Rtc.AutomationToggle);

            // "none" matches the first key added to AvailableRequest above, so a new entry starts
            // on that request.
            Value = "none";
            // ApplyLevel starts at -1 like ParamertId and Index.
            ApplyLevel = -1;
        }

        private bool _isActionExpanded;
        /// <summary>
        /// Plain notifying flag; the setter returns early when the value is unchanged, so
        /// re-setting the same value raises nothing.
        /// </summary>
        public bool IsActionExpanded
        {
            get { return _isActionExpanded; }
            set
            {
                if (_isActionExpanded == value) { return; }
                _isActionExpanded = value;
                OnPropertyChanged();
            }
        }

        private bool _isEnabled;
        /// <summary>
        /// Same early-return pattern as IsActionExpanded.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value) { return; }
                _isEnabled = value;
                OnPropertyChanged();
            }
        }

        private int _paramertId;
        /// <summary>
        /// Integer identifier, -1 after construction; notifies only on a real change.
        /// </summary>
        public int ParamertId
        {
            get { return _paramertId; }
            set
            {
                if (_paramertId == value) { return; }
                _paramertId = value;
                OnPropertyChanged();
            }
        }

        private int _index;
        /// <summary>
        /// Starts at -1 from the constructor; notifies only on a real change.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value) { return; }
                _index = value;
                OnPropertyChanged();
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                // Ordinal comparison, so strings differing only in case or culture still count as
                // a change; two nulls are equal and raise nothing.
                if (string.Equals(_description, value, StringComparison.Ordinal)) { return; }
                _description = value;
                OnPropertyChanged();
            }
        }

        private int _time;
        /// <summary>
        /// Stored as a plain int with no range check; any value, including negative, is accepted.
        /// </summary>
        public int Time
        {
            get { return _time; }
            set
            {
                if (_time == value) { return; }
                _time = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Not backed by a field: each read recomputes the flags from WeekDaysList, and each write
        /// rewrites that list.
        /// </summary>
        public WeekDaysEnum WeekDaysArray
        {
            get
            {
                // Starts from None so an empty list reads as None.
                WeekDaysEnum result = WeekDaysEnum.None;
                // A null list reads as None instead of throwing.
                if (WeekDaysList == null) return result;
                foreach (object obj in WeekDaysList)
                {
                    // Each element is unboxed to WeekDaysEnum, so the list may hold only boxed
                    // WeekDaysEnum values; any other type throws InvalidCastException. Duplicates
                    // are harmless because OR-ing the same flag twice gives the same result, for
                    // example Monday, Monday, Friday reads as Monday | Friday.
                    result |= (WeekDaysEnum)obj;
                }

                return result;
            }
            set
            {
                // Compares against the value recomputed from the current list, so assigning the
                // flags the list already holds leaves it and its order untouched and raises no
                // notification.
                if (WeekDaysArray == value)
                {
                    return;
                }
                // The list is changed in place, not replaced, so the WeekDaysList setter and its
                // notifications do not run; if WeekDaysList is null this throws
                // NullReferenceException.
                WeekDaysList.Clear();
                // HasFlag is true when every bit of the named flag is set in value. Only the seven
                // named members are re-added, so any other bits in value are not kept. For
                // example, Friday | Monday gives the list Monday then Friday, in this fixed order.
                if (value.HasFlag(WeekDaysEnum.Sunday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Sunday);
                }
                if (value.HasFlag(WeekDaysEnum.Monday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Monday);
                }
                if (value.HasFlag(WeekDaysEnum.Tuesday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Tuesday);
                }
                if (value.HasFlag(WeekDaysEnum.Wednesday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Wednesday);
                }
                if (value.HasFlag(WeekDaysEnum.Thursday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Thursday);
                }
                if (value.HasFlag(WeekDaysEnum.Friday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Friday);
                }
                if (value.HasFlag(WeekDaysEnum.Saturday))
                {
                    WeekDaysList.Add(WeekDaysEnum.Saturday);
                }
                // Only this name is raised; bindings to WeekDaysList itself see no change
                // notification because the list reference is unchanged.
                OnPropertyChanged("WeekDaysArray");
            }
        }

        /// <summary>
        /// Same read and write scheme as WeekDaysArray, over the 31 day flags and MonthDaysList.
        /// </summary>
        public MonthDaysEnum MonthDaysArray
        {
            get
            {
                MonthDaysEnum result = MonthDaysEnum.None;
                // A null MonthDaysList reads as None; elements must be boxed MonthDaysEnum values
                // or the cast throws.
                if (MonthDaysList == null) return result;
                foreach (object obj in MonthDaysList)
                {
                    result |= (MonthDaysEnum)obj;
                }

                return result;
            }
            set
            {
                // Skips the rebuild when the list already yields this value, so no notification is
                // raised and the list order is left as it is.
                if (MonthDaysArray == value)
                {
                    return;
                }
                // In-place clear; a null MonthDaysList makes any non-None assignment throw here.
                MonthDaysList.Clear();
                // Days are re-added in ascending order d01 to d31. For example, d15 | d01 rebuilds
                // the list as d01, d15.
                if (value.HasFlag(MonthDaysEnum.d01))
                {
                    MonthDaysList.Add(MonthDaysEnum.d01);
                }
                if (value.HasFlag(MonthDaysEnum.d02))
                {
                    MonthDaysList.Add(MonthDaysEnum.d02);
                }
                if (value.HasFlag(MonthDaysEnum.d03))
                {
                    MonthDaysList.Add(MonthDaysEnum.d03);
                }
                if (value.HasFlag(MonthDaysEnum.d04))
                {
                    MonthDaysList.Add(MonthDaysEnum.d04);
                }
                if (value.HasFlag(MonthDaysEnum.d05))
                {
                    MonthDaysList.Add(MonthDaysEnum.d05);
                }
                if (value.HasFlag(MonthDaysEnum.d06))
                {
                    MonthDaysList.Add(MonthDaysEnum.d06);
                }
                if (value.HasFlag(MonthDaysEnum.d07))
                {
                    MonthDaysList.Add(MonthDaysEnum.d07);
                }
                if (value.HasFlag(MonthDaysEnum.d08))
                {
                    MonthDaysList.Add(MonthDaysEnum.d08);
                }
                if (value.HasFlag(MonthDaysEnum.d09))
                {
                    MonthDaysList.Add(MonthDaysEnum.d09);
                }
                if (value.HasFlag(MonthDaysEnum.d10))
                {
                    MonthDaysList.Add(MonthDaysEnum.d10);
                }
                if (value.HasFlag(MonthDaysEnum.d11))
                {
                    MonthDaysList.Add(MonthDaysEnum.d11);
                }
                if (value.HasFlag(MonthDaysEnum.d12))
                {
                    MonthDaysList.Add(MonthDaysEnum.d12);
                }
                if (value.HasFlag(MonthDaysEnum.d13))
                {
                    MonthDaysList.Add(MonthDaysEnum.d13);
                }
                if (value.HasFlag(MonthDaysEnum.d14))
                {
                    MonthDaysList.Add(MonthDaysEnum.d14);
                }
                if (value.HasFlag(MonthDaysEnum.d15))
                {
                    MonthDaysList.Add(MonthDaysEnum.d15);
                }
                if (value.HasFlag(MonthDaysEnum.d16))
                {
                    MonthDaysList.Add(MonthDaysEnum.d16);
                }
                if (value.HasFlag(MonthDaysEnum.d17))
                {
                    MonthDaysList.Add(MonthDaysEnum.d17);
                }
                if (value.HasFlag(MonthDaysEnum.d18))
                {
                    MonthDaysList.Add(MonthDaysEnum.d18);
                }
                if (value.HasFlag(MonthDaysEnum.d19))
                {
                    MonthDaysList.Add(MonthDaysEnum.d19);
                }
                if (value.HasFlag(MonthDaysEnum.d20))
                {
                    MonthDaysList.Add(MonthDaysEnum.d20);
                }
                if (value.HasFlag(MonthDaysEnum.d21))
                {
                    MonthDaysList.Add(MonthDaysEnum.d21);
                }
                if (value.HasFlag(MonthDaysEnum.d22))
                {
                    MonthDaysList.Add(MonthDaysEnum.d22);
                }
                if (value.HasFlag(MonthDaysEnum.d23))
                {
                    MonthDaysList.Add(MonthDaysEnum.d23);
                }
                if (value.HasFlag(MonthDaysEnum.d24))
                {
                    MonthDaysList.Add(MonthDaysEnum.d24);
                }
                if (value.HasFlag(MonthDaysEnum.d25))
                {
                    MonthDaysList.Add(MonthDaysEnum.d25);
                }
                if (value.HasFlag(MonthDaysEnum.d26))
                {
                    MonthDaysList.Add(MonthDaysEnum.d26);
                }
                if (value.HasFlag(MonthDaysEnum.d27))
                {
                    MonthDaysList.Add(MonthDaysEnum.d27);
                }
                if (value.HasFlag(MonthDaysEnum.d28))
                {
                    MonthDaysList.Add(MonthDaysEnum.d28);
                }
                if (value.HasFlag(MonthDaysEnum.d29))
                {
                    MonthDaysList.Add(MonthDaysEnum.d29);
                }
                if (value.HasFlag(MonthDaysEnum.d30))
                {
                    MonthDaysList.Add(MonthDaysEnum.d30);
                }
                if (value.HasFlag(MonthDaysEnum.d31))
                {
                    MonthDaysList.Add(MonthDaysEnum.d31);
                }
                // Raised after the whole list is rebuilt, so listeners read the final selection.
                OnPropertyChanged("MonthDaysArray");
            }
        }

        /// <summary>
        /// Same scheme again for the twelve month flags, backed by MonthsList.
        /// </summary>
        public MonthsEnum MonthsArray
        {
            get
            {
                MonthsEnum result = MonthsEnum.None;
                if (MonthsList == null) return result;
                foreach (object obj in MonthsList)
                {
                    result |= (MonthsEnum)obj;
                }

                return result;
            }
            set
            {
                // An unchanged value returns before the list is touched.
                if (MonthsArray == value)
                {
                    return;
                }
                // Rebuilds in January to December order; bits that match no named month are not
                // kept.
                MonthsList.Clear();
                if (value.HasFlag(MonthsEnum.January))
                {
                    MonthsList.Add(MonthsEnum.January);
                }
                if (value.HasFlag(MonthsEnum.February))
                {
                    MonthsList.Add(MonthsEnum.February);
                }
                if (value.HasFlag(MonthsEnum.March))
                {
                    MonthsList.Add(MonthsEnum.March);
                }
                if (value.HasFlag(MonthsEnum.April))
                {
                    MonthsList.Add(MonthsEnum.April);
                }
                if (value.HasFlag(MonthsEnum.May))
                {
                    MonthsList.Add(MonthsEnum.May);
                }
                if (value.HasFlag(MonthsEnum.June))
                {
                    MonthsList.Add(MonthsEnum.June);
                }
                if (value.HasFlag(MonthsEnum.July))
                {
                    MonthsList.Add(MonthsEnum.July);
                }
                if (value.HasFlag(MonthsEnum.August))
                {
                    MonthsList.Add(MonthsEnum.August);
                }
                if (value.HasFlag(MonthsEnum.September))
                {
                    MonthsList.Add(MonthsEnum.September);
                }
                if (value.HasFlag(MonthsEnum.October))
                {
                    MonthsList.Add(MonthsEnum.October);
                }
                if (value.HasFlag(MonthsEnum.November))
                {
                    MonthsList.Add(MonthsEnum.November);
                }
                if (value.HasFlag(MonthsEnum.December))
                {
                    MonthsList.Add(MonthsEnum.December);
                }
                // Raises only MonthsArray; the list reference is unchanged.
                OnPropertyChanged("MonthsArray");
            }
        }

        private int _affectLevel;
        /// <summary>
        /// Integer setting backed by _affectLevel, -1 after construction, with no range check.
        /// </summary>
        public int ApplyLevel
        {
            get { return _affectLevel; }
            set
            {
                if (_affectLevel == value) { return; }
                _affectLevel = value;
                OnPropertyChanged();
            }
        }

        private string _entity;
        /// <summary>
        /// Holds the chosen request key, compared ordinally; nothing here checks that it is one of
        /// the AvailableRequest keys.
        /// </summary>
        public string Value
        {
            get { return _entity; }
            set
            {
                // Ordinal comparison: "None" and "none" count as different values.
                if (string.Equals(_entity, value, StringComparison.Ordinal)) { return; }
                _entity = value;
                OnPropertyChanged();
            }
        }

        private List<object> _weekDaysList;
        /// <summary>
        /// Replacing the list raises the WeekDaysArray change first, because that property is
        /// computed from the list, then the list's own name.
        /// </summary>
        public List<object> WeekDaysList
        {
            get { return _weekDaysList; }
            set
            {
                // Reference equality: assigning the same list object raises nothing, even if its
                // contents were changed.
                if (Equals(_weekDaysList, value)) { return; }
                _weekDaysList = value;
                // Without this, bindings to WeekDaysArray would keep showing the flags from the
                // replaced list.
                OnPropertyChanged(nameof(WeekDaysArray));
                OnPropertyChanged();
            }
        }

        private ObservableCollection<WeekDaysItem> _weekDaysCollection;
        /// <summary>
        /// The set of weekday choices; the == check is a reference check, so changes to items
        /// inside the collection are not reported by this setter.
        /// </summary>
        public ObservableCollection<WeekDaysItem> WeekDaysCollection
        {
            get { return _weekDaysCollection; }
            set
            {
                // Item additions and removals are reported by the ObservableCollection itself, not
                // by this property.
                if (_weekDaysCollection == value) { return; }
                _weekDaysCollection = value;
                OnPropertyChanged();
            }
        }

        private List<object> _monthDaysList;
        /// <summary>
        /// Same as WeekDaysList: replacing it re-notifies MonthDaysArray before the list's own
        /// name.
        /// </summary>
        public List<object> MonthDaysList
        {
            get { return _monthDaysList; }
            set
            {
                if (Equals(_monthDaysList, value)) { return; }
                _monthDaysList = value;
                OnPropertyChanged(nameof(MonthDaysArray));
                OnPropertyChanged();
            }
        }

        private ObservableCollection<MonthDaysItem> _monthDaysCollection;
        /// <summary>
        /// The 31 day choices built by the constructor; only replacing the whole collection raises
        /// a change here.
        /// </summary>
        public ObservableCollection<MonthDaysItem> MonthDaysCollection
        {
            get { return _monthDaysCollection; }
            set
            {
                if (_monthDaysCollection == value) { return; }
                _monthDaysCollection = value;
                OnPropertyChanged();
            }
        }

        private List<object> _monthsList;
        /// <summary>
        /// Replacing the month selection list re-notifies MonthsArray first, since that value is
        /// derived from this list.
        /// </summary>
        public List<object> MonthsList
        {
            get { return _monthsList; }
            set
            {
                if (Equals(_monthsList, value)) { return; }
                _monthsList = value;
                OnPropertyChanged(nameof(MonthsArray));
                OnPropertyChanged();
            }
        }

        private ObservableCollection<MonthsItem> _monthsCollection;
        /// <summary>
        /// The twelve month choices; same reference check as the other choice collections.
        /// </summary>
        public ObservableCollection<MonthsItem> MonthsCollection
        {
            get { return _monthsCollection; }
            set
            {
                if (_monthsCollection == value) { return; }
                _monthsCollection = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pairs one weekday flag with its text; it raises no change notifications, so edits to
        /// Text or Key after creation are not reported.
        /// </summary>
        public class WeekDaysItem
        {
            public string Text { get; set; }
            public WeekDaysEnum Key { get; set; }
        }

        /// <summary>
        /// Item type for the day-of-month choices, with the same plain properties and no
        /// notifications.
        /// </summary>
        public class MonthDaysItem
        {
            public string Text { get; set; }
            public MonthDaysEnum Key { get; set; }
        }

        /// <summary>
        /// Item type for the month choices, with the same plain properties and no notifications.
        /// </summary>
        public class MonthsItem
        {
            public string Text { get; set; }
            public MonthsEnum Key { get; set; }
        }
    }
}
