/*
 * Holds the editable state of one Rtc activity entry for a wizard page: an identifier and an
 * index, a description, a time, a request choice, an apply level, and three multi-selections (week
 * days, days of the month, months). Each multi-selection is stored as a List<object> of boxed enum
 * values, and each is also exposed as one combined flag value that the getter ORs together from
 * the list and the setter writes back into the list. The constructor builds the option collections
 * that pair display texts with enum keys, creates the empty selection lists, and fills the request
 * dictionary. Every setter returns early when the value is unchanged, so a property change event
 * is raised only for a real change.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.UI.Controls;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.Functions.Program
{
    /// <summary>
    /// The class adds no logic beyond its properties. The flag properties read and rewrite the
    /// selection lists, so the lists must exist before any flag setter runs; the constructor
    /// creates all three.
    /// </summary>
    public class RtcActivityViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing store for AvailableRequest. It maps each request number to its display text.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, string> _availableRequest;

        /// <summary>
        /// Replacing the dictionary raises a change event. Adding or removing entries in the
        /// existing dictionary raises none, because Dictionary does not report its own changes.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> AvailableRequest
        {
            get
            {
                return _availableRequest;
            }

            set
            {
                // object.Equals compares references here, so assigning the same dictionary
                // instance again raises no event, while a new dictionary with identical contents
                // does.
                if (object.Equals(_availableRequest, value))
                {
                    return;
                }
                _availableRequest = value;
                OnPropertyChanged("AvailableRequest");
            }
        }

        /// <summary>
        /// The steps run in this order: set the scalar start values, create each option collection
        /// and its empty selection list, then fill the request dictionary and set the start request
        /// and apply level. Request is set only after the dictionary exists, so its start value is
        /// one of the dictionary keys.
        /// </summary>
        public RtcActivityViewModel()
            : base()
        {
            // ParamertId and Index start at -1 rather than the int default of 0. Because -1
            // differs from 0, both setters store the value and raise their events.
            this.ParamertId = -1;
            this.Index = -1;
            // The description starts as a value from the Keys localization class. Time is never
            // assigned here and stays 0.
            this.Description = Keys.Wizards.Function.Program.Pages.Rtc.Name;


            // Week-day options, one item per weekday flag, added in order from Sunday to Saturday.
            // The selection list starts empty, so WeekDaysArray reads as 0 until something is
            // selected.
            this.WeekDaysCollection = new System.Collections.ObjectModel.ObservableCollection<WeekDaysItem>();
            // Created before any WeekDaysArray setter can run; that setter calls Clear and Add on
            // this list.
            this.WeekDaysList = new List<object>();

            // Each item pairs a Keys text with the matching enum flag. The flag in Key is the
            // value that belongs in WeekDaysList when the day is chosen.
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Sunday, Text = Keys.Wizards.CommonEntries.Sunday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Monday, Text = Keys.Wizards.CommonEntries.Monday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Tuesday, Text = Keys.Wizards.CommonEntries.Tuesday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Wednesday, Text = Keys.Wizards.CommonEntries.Wednesday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Thursday, Text = Keys.Wizards.CommonEntries.Thursday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Friday, Text = Keys.Wizards.CommonEntries.Friday });
            WeekDaysCollection.Add(new WeekDaysItem() { Key = FunctionOptionRtcActivity.WeekDaysEnum.Saturday, Text = Keys.Wizards.CommonEntries.Saturday });

            // Day-of-month options, one item per flag from d01 to d31, with an empty selection
            // list.
            this.MonthDaysCollection = new System.Collections.ObjectModel.ObservableCollection<MonthDaysItem>();
            this.MonthDaysList = new List<object>();

            // The flags run d01 through d31 in day order. The collection has 31 items whatever the
            // month, so this list itself never limits a day to a particular month's length.
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d01, Text = Keys.Wizards.CommonEntries.Day01 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d02, Text = Keys.Wizards.CommonEntries.Day02 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d03, Text = Keys.Wizards.CommonEntries.Day03 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d04, Text = Keys.Wizards.CommonEntries.Day04 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d05, Text = Keys.Wizards.CommonEntries.Day05 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d06, Text = Keys.Wizards.CommonEntries.Day06 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d07, Text = Keys.Wizards.CommonEntries.Day07 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d08, Text = Keys.Wizards.CommonEntries.Day08 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d09, Text = Keys.Wizards.CommonEntries.Day09 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d10, Text = Keys.Wizards.CommonEntries.Day10 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d11, Text = Keys.Wizards.CommonEntries.Day11 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d12, Text = Keys.Wizards.CommonEntries.Day12 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d13, Text = Keys.Wizards.CommonEntries.Day13 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d14, Text = Keys.Wizards.CommonEntries.Day14 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d15, Text = Keys.Wizards.CommonEntries.Day15 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d16, Text = Keys.Wizards.CommonEntries.Day16 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d17, Text = Keys.Wizards.CommonEntries.Day17 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d18, Text = Keys.Wizards.CommonEntries.Day18 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d19, Text = Keys.Wizards.CommonEntries.Day19 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d20, Text = Keys.Wizards.CommonEntries.Day20 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d21, Text = Keys.Wizards.CommonEntries.Day21 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d22, Text = Keys.Wizards.CommonEntries.Day22 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d23, Text = Keys.Wizards.CommonEntries.Day23 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d24, Text = Keys.Wizards.CommonEntries.Day24 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d25, Text = Keys.Wizards.CommonEntries.Day25 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d26, Text = Keys.Wizards.CommonEntries.Day26 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d27, Text = Keys.Wizards.CommonEntries.Day27 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d28, Text = Keys.Wizards.CommonEntries.Day28 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d29, Text = Keys.Wizards.CommonEntries.Day29 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d30, Text = Keys.Wizards.CommonEntries.Day30 });
            MonthDaysCollection.Add(new MonthDaysItem() { Key = FunctionOptionRtcActivity.MonthDaysEnum.d31, Text = Keys.Wizards.CommonEntries.Day31 });

            // Month options, twelve items from January to December, with an empty selection list.
            this.MonthsCollection = new System.Collections.ObjectModel.ObservableCollection<MonthsItem>();
            this.MonthsList = new List<object>();

            // Same pattern as the other collections: a Keys text paired with the month flag.
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.January, Text = Keys.Wizards.CommonEntries.January });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.February, Text = Keys.Wizards.CommonEntries.February });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.March, Text = Keys.Wizards.CommonEntries.March });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.April, Text = Keys.Wizards.CommonEntries.April });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.May, Text = Keys.Wizards.CommonEntries.May });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.June, Text = Keys.Wizards.CommonEntries.June });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.July, Text = Keys.Wizards.CommonEntries.July });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.August, Text = Keys.Wizards.CommonEntries.August });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.September, Text = Keys.Wizards.CommonEntries.September });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.October, Text = Keys.Wizards.CommonEntries.October });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.November, Text = Keys.Wizards.CommonEntries.November });
            MonthsCollection.Add(new MonthsItem() { Key = FunctionOptionRtcActivity.MonthsEnum.December, Text = Keys.Wizards.CommonEntries.December });

            // Assigned through the property, so a change event is raised for the new dictionary.
            this.AvailableRequest = new Dictionary<int, string>();
            // Keys 0 to 3 are added in this order. A second Add with the same key would throw
            // ArgumentException, so each key appears once.
            this.AvailableRequest.Add(0, FENTATIA.Localization.Keys.Wizards.Function.Program.Pages.Rtc.None);
            this.AvailableRequest.Add(1, FENTATIA.Localization.Keys.Wizards.Function.Program.Pages.Rtc.Start);
            this.AvailableRequest.Add(2, FENTATIA.Localization.Keys.Wizards.Function.Program.Pages.Rtc.Stop);
            this.AvailableRequest.Add(3, FENTATIA.Localization.Keys.Wizards.Function.Program.Pages.Rtc.Pause);
            // _request already holds 0, its default, so this setter returns early and raises no
            // event. 0 is also the first key in AvailableRequest.
            this.Request = 0;
            // -1 differs from the field default of 0, so the value is stored and an event is
            // raised.
            this.ApplyLevel = -1;
        }

        /// <summary>
        /// A plain view flag with change notification. Nothing in this class reads it.
        /// </summary>
        public bool IsActionExpanded
        {
            get
            {
                return _isActionExpanded;
            }

            set
            {
                if (_isActionExpanded == value)
                {
                    return;
                }
                _isActionExpanded = value;
                OnPropertyChanged("IsActionExpanded");
            }
        }
        /// <summary>
        /// Another notifying flag that this class does not read. It starts false, the bool default.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }

            set
            {
                if (_isEnabled == value)
                {
                    return;
                }
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// Starts at -1 from the constructor. The setter accepts any int and raises an event only
        /// when the value changes.
        /// </summary>
        public int ParamertId
        {
            get
            {
                return _paramertId;
            }

            set
            {
                if (_paramertId == value)
                {
                    return;
                }
                _paramertId = value;
                OnPropertyChanged("ParamertId");
            }
        }
        /// <summary>
        /// Follows the same pattern as ParamertId: it starts at -1 and raises its event only on a
        /// change.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                if (_index == value)
                {
                    return;
                }
                _index = value;
                OnPropertyChanged("Index");
            }
        }
        /// <summary>
        /// Starts as the Keys text set in the constructor.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // The comparison is ordinal, so a change in letter case alone counts as a change
                // and raises the event. Two nulls count as equal and raise no event.
                if (string.Equals(_description, value, StringComparison.Ordinal))
                {
                    return;
                }
                _description = value;
                OnPropertyChanged("Description");
            }
        }
        /// <summary>
        /// A notifying int with no range check. It stays 0 unless it is set.
        /// </summary>
        public int Time
        {
            get
            {
                return _time;
            }

            set
            {
                if (_time == value)
                {
                    return;
                }
                _time = value;
                OnPropertyChanged("Time");
            }
        }
        /// <summary>
        /// The week-day selection as one flag value. Its content lives in WeekDaysList, and this
        /// property reads and writes through that list.
        /// </summary>
        public FunctionOptionRtcActivity.WeekDaysEnum WeekDaysArray
        {
            get
            {
                // The result starts at 0, so an empty list yields 0, meaning no day is selected.
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionRtcActivity.WeekDaysEnum _enum = 0;
                // A null list also yields 0 instead of throwing.
                if (this.WeekDaysList == null)
                {
                    return _enum;
                }

                // Each element must be a boxed WeekDaysEnum, or a boxed value of its underlying
                // integer type, or the unboxing cast throws InvalidCastException.
                foreach (object l in this.WeekDaysList)
                {
                    // OR does not change when a flag is repeated. A list holding Monday twice
                    // gives the same result as one Monday, and the order of the elements does not
                    // matter.
                    _enum |= (FunctionOptionRtcActivity.WeekDaysEnum)l;
                }
                return _enum;
            }

            // The setter rebuilds the list contents in place from the flags in value, so any
            // collection bound to WeekDaysList keeps the same reference.
            set
            {
                // Compares against the value the getter computes. Setting Monday|Friday when the
                // list already holds Friday and Monday returns here and raises no event.
                if (this.WeekDaysArray == value)
                {
                    return;
                }

                // Clearing first means flags missing from value are removed. Without this step,
                // old selections would stay in the list.
                this.WeekDaysList.Clear();

                // Each flag is tested on its own and added in order from Sunday to Saturday. For
                // value = Friday|Monday, the list becomes [Monday, Friday], and the getter then
                // returns Friday|Monday again.
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Sunday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Sunday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Monday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Monday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Tuesday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Tuesday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Wednesday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Wednesday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Thursday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Thursday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Friday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Friday);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.WeekDaysEnum.Saturday))
                {
                    this.WeekDaysList.Add(FunctionOptionRtcActivity.WeekDaysEnum.Saturday);
                }
                // Only WeekDaysArray is announced. The list reference is unchanged, so no
                // WeekDaysList event is raised, and a view bound only to the list is not told of
                // this edit.
                OnPropertyChanged("WeekDaysArray");
            }
        }
        /// <summary>
        /// The day-of-month selection as one flag value, computed from MonthDaysList and written
        /// back to it in the same way as WeekDaysArray.
        /// </summary>
        public FunctionOptionRtcActivity.MonthDaysEnum MonthDaysArray
        {
            get
            {
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionRtcActivity.MonthDaysEnum _enum = 0;
                if (this.MonthDaysList == null)
                {
                    return _enum;
                }

                // Elements must unbox to MonthDaysEnum. The result is 0 for an empty or null list,
                // and duplicate entries do not change it.
                foreach (object l in this.MonthDaysList)
                {
                    _enum |= (FunctionOptionRtcActivity.MonthDaysEnum)l;
                }
                return _enum;
            }

            // Works like the WeekDaysArray setter: an early return when the computed value already
            // equals value, then the list is cleared and rebuilt.
            set
            {
                if (this.MonthDaysArray == value)
                {
                    return;
                }

                // Removes earlier selections so the list ends up holding exactly the flags found
                // in value.
                this.MonthDaysList.Clear();

                // The flags are added in day order, d01 first. For value = d15|d01, the list
                // becomes [d01, d15].
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d01))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d01);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d02))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d02);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d03))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d03);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d04))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d04);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d05))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d05);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d06))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d06);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d07))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d07);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d08))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d08);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d09))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d09);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d10))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d10);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d11))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d11);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d12))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d12);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d13))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d13);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d14))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d14);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d15))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d15);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d16))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d16);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d17))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d17);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d18))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d18);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d19))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d19);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d20))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d20);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d21))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d21);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d22))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d22);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d23))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d23);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d24))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d24);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d25))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d25);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d26))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d26);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d27))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d27);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d28))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d28);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d29))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d29);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d30))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d30);
                }
                // After the last day test, the list holds one entry for each of the 31 tested
                // flags that is set in value.
                if (value.HasFlag(FunctionOptionRtcActivity.MonthDaysEnum.d31))
                {
                    this.MonthDaysList.Add(FunctionOptionRtcActivity.MonthDaysEnum.d31);
                }
                OnPropertyChanged("MonthDaysArray");
            }
        }
        /// <summary>
        /// The month selection as one flag value, backed by MonthsList and built the same way as
        /// the two properties above.
        /// </summary>
        public FunctionOptionRtcActivity.MonthsEnum MonthsArray
        {
            get
            {
                FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionRtcActivity.MonthsEnum _enum = 0;
                if (this.MonthsList == null)
                {
                    return _enum;
                }

                // Elements must unbox to MonthsEnum. The result is 0 for an empty or null list.
                foreach (object l in this.MonthsList)
                {
                    _enum |= (FunctionOptionRtcActivity.MonthsEnum)l;
                }
                return _enum;
            }

            // Returns early when the list already yields value. Otherwise it rewrites MonthsList
            // in place.
            set
            {
                if (this.MonthsArray == value)
                {
                    return;
                }

                // Clearing first means that months not present in value are removed from the
                // selection.
                this.MonthsList.Clear();

                // Months are added in calendar order from January. For value = December|March, the
                // list becomes [March, December].
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.January))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.January);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.February))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.February);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.March))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.March);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.April))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.April);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.May))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.May);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.June))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.June);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.July))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.July);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.August))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.August);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.September))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.September);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.October))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.October);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.November))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.November);
                }
                if (value.HasFlag(FunctionOptionRtcActivity.MonthsEnum.December))
                {
                    this.MonthsList.Add(FunctionOptionRtcActivity.MonthsEnum.December);
                }
                // As with the other flag setters, the list keeps its reference, so only
                // MonthsArray is announced.
                OnPropertyChanged("MonthsArray");
            }
        }
        /// <summary>
        /// Starts at -1 from the constructor. It accepts any int and has no range check.
        /// </summary>
        public int ApplyLevel
        {
            get
            {
                return _applyLevel;
            }

            set
            {
                if (_applyLevel == value)
                {
                    return;
                }
                _applyLevel = value;
                OnPropertyChanged("ApplyLevel");
            }
        }
        /// <summary>
        /// Holds a request number. The setter does not check it against the AvailableRequest keys,
        /// so any int is accepted.
        /// </summary>
        public int Request
        {
            get
            {
                return _request;
            }

            set
            {
                if (_request == value)
                {
                    return;
                }
                _request = value;
                OnPropertyChanged("Request");
            }
        }
        /// <summary>
        /// The list that stores the week-day selection. WeekDaysArray is computed from it.
        /// </summary>
        public List<object> WeekDaysList
        {
            get
            {
                return _weekDaysList;
            }

            set
            {
                // Reference comparison: assigning the same list instance raises no events, even if
                // its contents were changed in the meantime.
                if (object.Equals(_weekDaysList, value))
                {
                    return;
                }
                _weekDaysList = value;
                // Replacing the list also changes the computed WeekDaysArray, so both property
                // names are announced, WeekDaysArray first.
                OnPropertyChanged("WeekDaysArray");
                OnPropertyChanged("WeekDaysList");
            }
        }
        /// <summary>
        /// Pairs a display text with one weekday flag. The constructor creates one item for each of
        /// the seven days.
        /// </summary>
        public class WeekDaysItem
        {
            public string Text
            {
                get; set;
            }
            public FunctionOptionRtcActivity.WeekDaysEnum Key
            {
                get; set;
            }
        }

        /// <summary>
        /// The week-day choices filled by the constructor. Adding or removing items raises the
        /// collection's own change events, while replacing the whole collection raises this
        /// property's event.
        /// </summary>
        public ObservableCollection<WeekDaysItem> WeekDaysCollection
        {
            get
            {
                return _weekDaysCollection;
            }

            set
            {
                // != is a reference comparison for ObservableCollection, so only a different
                // instance counts as a change.
                if (_weekDaysCollection != value)
                {
                    _weekDaysCollection = value;
                    OnPropertyChanged("WeekDaysCollection");
                }
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<WeekDaysItem> _weekDaysCollection;

        /// <summary>
        /// The list that stores the day-of-month selection and backs MonthDaysArray.
        /// </summary>
        public List<object> MonthDaysList
        {
            get
            {
                return _monthDaysList;
            }

            set
            {
                if (object.Equals(_monthDaysList, value))
                {
                    return;
                }
                // A new list can yield a different combined value, so MonthDaysArray is announced
                // together with MonthDaysList.
                _monthDaysList = value;
                OnPropertyChanged("MonthDaysArray");
                OnPropertyChanged("MonthDaysList");
            }
        }
        /// <summary>
        /// Pairs a display text with one day-of-month flag. There are 31 items, one for each flag
        /// from d01 to d31.
        /// </summary>
        public class MonthDaysItem
        {
            public string Text
            {
                get; set;
            }
            public FunctionOptionRtcActivity.MonthDaysEnum Key
            {
                get; set;
            }
        }

        /// <summary>
        /// The day-of-month choices. Its setter follows the same reference-change rule as
        /// WeekDaysCollection.
        /// </summary>
        public ObservableCollection<MonthDaysItem> MonthDaysCollection
        {
            get
            {
                return _monthDaysCollection;
            }

            set
            {
                if (_monthDaysCollection != value)
                {
                    _monthDaysCollection = value;
                    OnPropertyChanged("MonthDaysCollection");
                }
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<MonthDaysItem> _monthDaysCollection;

        /// <summary>
        /// The list that stores the month selection and backs MonthsArray. Its setter announces
        /// both MonthsArray and MonthsList.
        /// </summary>
        public List<object> MonthsList
        {
            get
            {
                return _monthsList;
            }

            set
            {
                if (object.Equals(_monthsList, value))
                {
                    return;
                }
                _monthsList = value;
                OnPropertyChanged("MonthsArray");
                OnPropertyChanged("MonthsList");
            }
        }
        /// <summary>
        /// Pairs a display text with one month flag. The constructor creates twelve items.
        /// </summary>
        public class MonthsItem
        {
            public string Text
            {
                get; set;
            }
            public FunctionOptionRtcActivity.MonthsEnum Key
            {
                get; set;
            }
        }

        /// <summary>
        /// The month choices. Only assigning a different collection instance raises this property's
        /// event.
        /// </summary>
        public ObservableCollection<MonthsItem> MonthsCollection
        {
            get
            {
                return _monthsCollection;
            }

            set
            {
                if (_monthsCollection != value)
                {
                    _monthsCollection = value;
                    OnPropertyChanged("MonthsCollection");
                }
            }
        }

        /// <summary>
        /// Backing field for MonthsCollection, set once in the constructor.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MonthsItem> _monthsCollection;

        /// <summary>
        /// Backing fields for the scalar properties. They are written only through their setters,
        /// which keeps every change followed by its event.
        /// </summary>
        private bool _isActionExpanded;

          private bool _isEnabled;

          /// <summary>
          /// Set to -1 by the constructor, so it never holds its default 0 after construction
          /// unless it is set to 0 later.
          /// </summary>
          private int _paramertId;

          private int _index;

          /// <summary>
          /// Holds the ordinal-compared description text.
          /// </summary>
          private string _description;

          private int _time;

          /// <summary>
          /// Set to -1 by the constructor.
          /// </summary>
          private int _applyLevel;

          /// <summary>
          /// Stays at 0 after construction, because the constructor's assignment of 0 matches the
          /// default.
          /// </summary>
          private int _request;

          /// <summary>
          /// Backing fields for the three selection lists. Each holds boxed enum values, and the
          /// flag properties OR these values together on every read.
          /// </summary>
          private System.Collections.Generic.List<object> _weekDaysList;

          private System.Collections.Generic.List<object> _monthDaysList;

          private System.Collections.Generic.List<object> _monthsList;

    }
}
