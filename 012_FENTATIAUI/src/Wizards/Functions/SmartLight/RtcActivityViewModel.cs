using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.UI.Controls;
using static FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.FunctionOptionRtcActivity;
using Keys = FENTATIA.Localization.Keys;
namespace FENTATIA.UI.Wizards.Functions.SmartLight
{
    /// <summary>
    /// Backs one clock-driven step of the smart-light wizard. Each day, day-of-month and month
    /// selection is held as a plain object list for the view to bind to, paired with a flag
    /// property that converts between that list and a single enum value.
    /// </summary>
    public class RtcActivityViewModel : BaseViewModel
    {
        public RtcActivityViewModel()
        {
            // Identifiers start at -1 so an unassigned step can be told apart from a real id or
            // index of 0.
            ParamertId = -1;
            Index = -1;
            // Level and colour also start at -1, while option and enable start at None. These
            // values mean nothing has been chosen yet.
            ApplySmartActionLevel = -1;
            ApplySmartActionColour = -1;
            ApplySmartActionOption = SmartLightOptionSet.None;
            ApplySmartActionEnable = SmartLightEnableAutomationSet.None;
            Description = Keys.Function.Light.SmartLight.Wizard.Rtc.Description;
            // Each collection holds the fixed set of choices with their localised text. The
            // matching list starts empty, so all three flag properties read as None until
            // something is selected.
            WeekDaysCollection = new ObservableCollection<WeekDaysItem>();
            WeekDaysList = new List<object>();
            // Days are added Sunday first. This fixes the order in which the choices are shown.
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Sunday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Sunday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Monday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Monday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Tuesday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Tuesday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Wednesday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Wednesday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Thursday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Thursday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Friday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Friday });
            WeekDaysCollection.Add(new WeekDaysItem { Key = WeekDaysEnum.Saturday, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Saturday });
            MonthDaysCollection = new ObservableCollection<MonthDaysItem>();
            MonthDaysList = new List<object>();
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d01, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day01 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d02, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day02 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d03, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day03 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d04, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day04 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d05, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day05 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d06, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day06 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d07, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day07 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d08, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day08 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d09, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day09 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d10, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day10 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d11, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day11 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d12, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day12 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d13, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day13 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d14, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day14 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d15, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day15 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d16, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day16 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d17, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day17 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d18, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day18 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d19, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day19 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d20, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day20 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d21, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day21 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d22, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day22 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d23, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day23 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d24, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day24 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d25, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day25 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d26, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day26 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d27, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day27 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d28, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day28 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d29, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day29 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d30, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day30 });
            MonthDaysCollection.Add(new MonthDaysItem { Key = MonthDaysEnum.d31, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.Day31 });
            MonthsCollection = new ObservableCollection<MonthsItem>();
            MonthsList = new List<object>();
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.January, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.January });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.February, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.February });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.March, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.March });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.April, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.April });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.May, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.May });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.June, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.June });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.July, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.July });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.August, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.August });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.September, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.September });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.October, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.October });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.November, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.November });
            MonthsCollection.Add(new MonthsItem { Key = MonthsEnum.December, Text = Keys.Function.Light.SmartLight.Wizard.Rtc.December });
        }
        bool isActionExpanded;
        /// <summary>
        /// Every property setter returns early when the value has not changed, so an unchanged
        /// value raises no change event.
        /// </summary>
        public bool IsActionExpanded { get { return isActionExpanded; } set { if (isActionExpanded == value) return; isActionExpanded = value; OnPropertyChanged(); } }
        bool isEnabled;
        public bool IsEnabled { get { return isEnabled; } set { if (isEnabled == value) return; isEnabled = value; OnPropertyChanged(); } }
        int paramertId;
        public int ParamertId { get { return paramertId; } set { if (paramertId == value) return; paramertId = value; OnPropertyChanged(); } }
        int index;
        public int Index { get { return index; } set { if (index == value) return; index = value; OnPropertyChanged(); } }
        string description;
        public string Description { get { return description; } set { if (string.Equals(description, value)) return; description = value; OnPropertyChanged(); } }
        /// <summary>Zeit</summary>
        int time;
        /// <summary>
        /// The shown code sets no unit or range for this value. It starts at 0.
        /// </summary>
        public int Time { get { return time; } set { if (time == value) return; time = value; OnPropertyChanged(); } }

        /// <summary>
        /// Exposes the selected weekdays as one flag value built from WeekDaysList, which holds the
        /// boxed enum values picked in the UI. Nothing is stored here, so the list is the single
        /// source of truth for the selection.
        /// </summary>
        public WeekDaysEnum WeekDaysArray
        {
            get
            {
                WeekDaysEnum value = WeekDaysEnum.None;
                // A null list reads as no days selected instead of throwing. The setter below does
                // not have this guard, so assigning a flag value while the list is null will fail.
                if (WeekDaysList == null)
                    return value;
                foreach (var day in WeekDaysList)
                {
                    // The cast only works if every item in the list is a boxed WeekDaysEnum. An
                    // item of any other type, such as a WeekDaysItem from the collection, would
                    // throw an invalid cast exception here.
                    value = value | (WeekDaysEnum)day;
                }
                return value;
            }
            set
            {
                // Comparing against the value built from the list skips both the rebuild and the
                // change notification when the selection already matches. Without this check,
                // every assignment from the view would clear the list and raise a change.
                if (WeekDaysArray == value)
                    return;
                // The list is cleared and refilled in place rather than replaced. Anything holding
                // a reference to the list sees the new content, but the WeekDaysList property
                // itself raises no change event.
                WeekDaysList.Clear();
                // Only the seven named days are copied into the list. Any other bits in the value
                // are dropped, so reading the property back returns only those seven. For example,
                // Sunday | Friday becomes a two-item list in calendar order.
                if (value.HasFlag(WeekDaysEnum.Sunday)) WeekDaysList.Add(WeekDaysEnum.Sunday);
                if (value.HasFlag(WeekDaysEnum.Monday)) WeekDaysList.Add(WeekDaysEnum.Monday);
                if (value.HasFlag(WeekDaysEnum.Tuesday)) WeekDaysList.Add(WeekDaysEnum.Tuesday);
                if (value.HasFlag(WeekDaysEnum.Wednesday)) WeekDaysList.Add(WeekDaysEnum.Wednesday);
                if (value.HasFlag(WeekDaysEnum.Thursday)) WeekDaysList.Add(WeekDaysEnum.Thursday);
                if (value.HasFlag(WeekDaysEnum.Friday)) WeekDaysList.Add(WeekDaysEnum.Friday);
                if (value.HasFlag(WeekDaysEnum.Saturday)) WeekDaysList.Add(WeekDaysEnum.Saturday);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Works the same way as WeekDaysArray, over the 31 day-of-month flags. Days that do not
        /// exist in a given month, such as day 31, can still be selected here.
        /// </summary>
        public MonthDaysEnum MonthDaysArray
        {
            get
            {
                MonthDaysEnum value = MonthDaysEnum.None;
                if (MonthDaysList == null)
                    return value;
                foreach (var day in MonthDaysList)
                {
                    value = value | (MonthDaysEnum)day;
                }
                return value;
            }
            set
            {
                if (MonthDaysArray == value)
                    return;
                MonthDaysList.Clear();
                // Only Day01 through Day31 are copied into the list, in ascending order. Any other
                // bits in the value are dropped.
                if (value.HasFlag(MonthDaysEnum.d01)) MonthDaysList.Add(MonthDaysEnum.d01);
                if (value.HasFlag(MonthDaysEnum.d02)) MonthDaysList.Add(MonthDaysEnum.d02);
                if (value.HasFlag(MonthDaysEnum.d03)) MonthDaysList.Add(MonthDaysEnum.d03);
                if (value.HasFlag(MonthDaysEnum.d04)) MonthDaysList.Add(MonthDaysEnum.d04);
                if (value.HasFlag(MonthDaysEnum.d05)) MonthDaysList.Add(MonthDaysEnum.d05);
                if (value.HasFlag(MonthDaysEnum.d06)) MonthDaysList.Add(MonthDaysEnum.d06);
                if (value.HasFlag(MonthDaysEnum.d07)) MonthDaysList.Add(MonthDaysEnum.d07);
                if (value.HasFlag(MonthDaysEnum.d08)) MonthDaysList.Add(MonthDaysEnum.d08);
                if (value.HasFlag(MonthDaysEnum.d09)) MonthDaysList.Add(MonthDaysEnum.d09);
                if (value.HasFlag(MonthDaysEnum.d10)) MonthDaysList.Add(MonthDaysEnum.d10);
                if (value.HasFlag(MonthDaysEnum.d11)) MonthDaysList.Add(MonthDaysEnum.d11);
                if (value.HasFlag(MonthDaysEnum.d12)) MonthDaysList.Add(MonthDaysEnum.d12);
                if (value.HasFlag(MonthDaysEnum.d13)) MonthDaysList.Add(MonthDaysEnum.d13);
                if (value.HasFlag(MonthDaysEnum.d14)) MonthDaysList.Add(MonthDaysEnum.d14);
                if (value.HasFlag(MonthDaysEnum.d15)) MonthDaysList.Add(MonthDaysEnum.d15);
                if (value.HasFlag(MonthDaysEnum.d16)) MonthDaysList.Add(MonthDaysEnum.d16);
                if (value.HasFlag(MonthDaysEnum.d17)) MonthDaysList.Add(MonthDaysEnum.d17);
                if (value.HasFlag(MonthDaysEnum.d18)) MonthDaysList.Add(MonthDaysEnum.d18);
                if (value.HasFlag(MonthDaysEnum.d19)) MonthDaysList.Add(MonthDaysEnum.d19);
                if (value.HasFlag(MonthDaysEnum.d20)) MonthDaysList.Add(MonthDaysEnum.d20);
                if (value.HasFlag(MonthDaysEnum.d21)) MonthDaysList.Add(MonthDaysEnum.d21);
                if (value.HasFlag(MonthDaysEnum.d22)) MonthDaysList.Add(MonthDaysEnum.d22);
                if (value.HasFlag(MonthDaysEnum.d23)) MonthDaysList.Add(MonthDaysEnum.d23);
                if (value.HasFlag(MonthDaysEnum.d24)) MonthDaysList.Add(MonthDaysEnum.d24);
                if (value.HasFlag(MonthDaysEnum.d25)) MonthDaysList.Add(MonthDaysEnum.d25);
                if (value.HasFlag(MonthDaysEnum.d26)) MonthDaysList.Add(MonthDaysEnum.d26);
                if (value.HasFlag(MonthDaysEnum.d27)) MonthDaysList.Add(MonthDaysEnum.d27);
                if (value.HasFlag(MonthDaysEnum.d28)) MonthDaysList.Add(MonthDaysEnum.d28);
                if (value.HasFlag(MonthDaysEnum.d29)) MonthDaysList.Add(MonthDaysEnum.d29);
                if (value.HasFlag(MonthDaysEnum.d30)) MonthDaysList.Add(MonthDaysEnum.d30);
                if (value.HasFlag(MonthDaysEnum.d31)) MonthDaysList.Add(MonthDaysEnum.d31);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Works the same way as WeekDaysArray, over the twelve month flags.
        /// </summary>
        public MonthsEnum MonthsArray
        {
            get
            {
                MonthsEnum value = MonthsEnum.None;
                if (MonthsList == null)
                    return value;
                foreach (var day in MonthsList)
                {
                    value = value | (MonthsEnum)day;
                }
                return value;
            }
            set
            {
                if (MonthsArray == value)
                    return;
                MonthsList.Clear();
                if (value.HasFlag(MonthsEnum.January)) MonthsList.Add(MonthsEnum.January);
                if (value.HasFlag(MonthsEnum.February)) MonthsList.Add(MonthsEnum.February);
                if (value.HasFlag(MonthsEnum.March)) MonthsList.Add(MonthsEnum.March);
                if (value.HasFlag(MonthsEnum.April)) MonthsList.Add(MonthsEnum.April);
                if (value.HasFlag(MonthsEnum.May)) MonthsList.Add(MonthsEnum.May);
                if (value.HasFlag(MonthsEnum.June)) MonthsList.Add(MonthsEnum.June);
                if (value.HasFlag(MonthsEnum.July)) MonthsList.Add(MonthsEnum.July);
                if (value.HasFlag(MonthsEnum.August)) MonthsList.Add(MonthsEnum.August);
                if (value.HasFlag(MonthsEnum.September)) MonthsList.Add(MonthsEnum.September);
                if (value.HasFlag(MonthsEnum.October)) MonthsList.Add(MonthsEnum.October);
                if (value.HasFlag(MonthsEnum.November)) MonthsList.Add(MonthsEnum.November);
                if (value.HasFlag(MonthsEnum.December)) MonthsList.Add(MonthsEnum.December);
                OnPropertyChanged();
            }
        }

        int applyLevel;
        /// <summary>
        /// Unlike the other apply values, this one is not set in the constructor, so it starts at 0
        /// instead of -1.
        /// </summary>
        public int ApplyLevel { get { return applyLevel; } set { if (applyLevel == value) return; applyLevel = value; OnPropertyChanged(); } }

        int applySmartActionLevel;
        public int ApplySmartActionLevel { get { return applySmartActionLevel; } set { if (applySmartActionLevel == value) return; applySmartActionLevel = value; OnPropertyChanged(); } }

        int applySmartActionColour;
        public int ApplySmartActionColour { get { return applySmartActionColour; } set { if (applySmartActionColour == value) return; applySmartActionColour = value; OnPropertyChanged(); } }
      
        SmartLightOptionSet applySmartActionOption;
        public SmartLightOptionSet ApplySmartActionOption  { get { return applySmartActionOption; } set { if (applySmartActionOption == value) return; applySmartActionOption = value; OnPropertyChanged(); } }

        SmartLightEnableAutomationSet applySmartActionEnable;
        public SmartLightEnableAutomationSet ApplySmartActionEnable  { get { return applySmartActionEnable; } set { if (applySmartActionEnable == value) return; applySmartActionEnable = value; OnPropertyChanged(); } }

        int applySmartActionColourUser;
        public int ApplySmartActionColourUser { get { return applySmartActionColourUser; } set { if (applySmartActionColourUser == value) return; applySmartActionColourUser = value; OnPropertyChanged(); } }


        int applySmartActionActionType;
        public int ApplySmartActionActionType { get { return applySmartActionActionType; } set { if (applySmartActionActionType == value) return; applySmartActionActionType = value; OnPropertyChanged(); } }

        List<object> weekdaysList;
        /// <summary>
        /// Swapping in a new list instance also raises a change for WeekDaysArray, because that
        /// value is computed from this list. Changes to the list's contents raise nothing on their
        /// own.
        /// </summary>
        public List<object> WeekDaysList { get { return weekdaysList; } set { if (Equals(weekdaysList, value)) return; weekdaysList = value; OnPropertyChanged(nameof(WeekDaysArray)); OnPropertyChanged(); } }
        ObservableCollection<WeekDaysItem> weekDaysCollection;
        /// <summary>
        /// Pairs a weekday flag with its display text. Key holds the value that ends up in
        /// WeekDaysList.
        /// </summary>
        public class WeekDaysItem
        {
            public string Text { get; set; }
            public WeekDaysEnum Key { get; set; }
        }
        /// <summary>
        /// Replacing the collection raises its own change event only. It does not affect the
        /// current selection, which is held in WeekDaysList.
        /// </summary>
        public ObservableCollection<WeekDaysItem> WeekDaysCollection { get => weekDaysCollection; set { if (weekDaysCollection != value) { weekDaysCollection = value; OnPropertyChanged(); } } }

        List<object> monthDaysList;
        /// <summary>
        /// Also raises a change for MonthDaysArray, because that value is derived from this list.
        /// </summary>
        public List<object> MonthDaysList { get { return monthDaysList; } set { if (Equals(monthDaysList, value)) return; monthDaysList = value; OnPropertyChanged(nameof(MonthDaysArray)); OnPropertyChanged(); } }
        ObservableCollection<MonthDaysItem> monthDaysCollection;
        public class MonthDaysItem
        {
            public string Text { get; set; }
            public MonthDaysEnum Key { get; set; }
        }
        public ObservableCollection<MonthDaysItem> MonthDaysCollection { get => monthDaysCollection; set { if (monthDaysCollection != value) { monthDaysCollection = value; OnPropertyChanged(); } } }

        List<object> monthsList;
        /// <summary>
        /// Also raises a change for MonthsArray, because that value is derived from this list.
        /// </summary>
        public List<object> MonthsList { get { return monthsList; } set { if (Equals(monthsList, value)) return; monthsList = value; OnPropertyChanged(nameof(MonthsArray)); OnPropertyChanged(); } }
        ObservableCollection<MonthsItem> monthsCollection;
        public class MonthsItem
        {
            public string Text { get; set; }
            public MonthsEnum Key { get; set; }
        }
        public ObservableCollection<MonthsItem> MonthsCollection { get => monthsCollection; set { if (monthsCollection != value) { monthsCollection = value; OnPropertyChanged(); } } }
    }
}
