/*
 * Backs a window for creating or editing a calendar activity. It holds localized labels, a month
 * and day date range, selected weekdays, a start and end time of day, and start and stop level,
 * color and option values, all as bindable properties. The constructor fixes the activity type and
 * the mode, then fills the labels and the month list. Choosing a month rebuilds that side's day
 * list through the month setters. Every input that validation reads raises IsValid again, so bound
 * controls re-query ValidateActivity after each change, and CloseOnDone ties IsDone to closing a
 * given window.
 */
namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;

    using DevExpress.Xpf.Scheduler;
    using DevExpress.XtraScheduler;

    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.Commands;
    using FENTATIA.UI.Extensions;

    using ActivityType = FENTATIA.Model.Common.ActivityType;

    /// <summary>
    /// Defines the <see cref="ActivityViewModel" />.
    /// </summary>
    public class ActivityViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Defines the _actType.
        /// </summary>
        private ActivityType _actType;

        /// <summary>
        /// Defines the _isCreateMode.
        /// </summary>
        private bool _isCreateMode;

        /// <summary>
        /// Defines the _windowTitle.
        /// </summary>
        private string _windowTitle;

        /// <summary>
        /// Defines the _btnConfirm.
        /// </summary>
        private string _btnConfirm;

        /// <summary>
        /// Defines the _btnCancel.
        /// </summary>
        private string _btnCancel;

        /// <summary>
        /// Defines the _activityNameLbl.
        /// </summary>
        private string _activityNameLbl;

        /// <summary>
        /// Defines the _from.
        /// </summary>
        private string _from;

        /// <summary>
        /// Defines the _to.
        /// </summary>
        private string _to;

        /// <summary>
        /// Defines the _start.
        /// </summary>
        private string _start;

        /// <summary>
        /// Defines the _stop.
        /// </summary>
        private string _stop;

        /// <summary>
        /// Defines the _duringActivityTime.
        /// </summary>
        private string _duringActivityTime;

        /// <summary>
        /// Defines the _movementUpDown.
        /// </summary>
        private string _movementUpDown;

        /// <summary>
        /// Defines the _startEnableAutomationsDisplayName.
        /// </summary>
        private string _startEnableAutomationsDisplayName;

        /// <summary>
        /// Defines the _startLevelSetDisplayName.
        /// </summary>
        private string _startLevelSetDisplayName;

        /// <summary>
        /// Defines the _startColorSetDisplayName.
        /// </summary>
        private string _startColorSetDisplayName;

        /// <summary>
        /// Defines the _startOptionDisplayName.
        /// </summary>
        private string _startOptionDisplayName;

        /// <summary>
        /// Defines the _stopEnableAutomationsDisplayName.
        /// </summary>
        private string _stopEnableAutomationsDisplayName;

        /// <summary>
        /// Defines the _stopLevelSetDisplayName.
        /// </summary>
        private string _stopLevelSetDisplayName;

        /// <summary>
        /// Defines the _stopColorSetDisplayName.
        /// </summary>
        private string _stopColorSetDisplayName;

        /// <summary>
        /// Defines the _stopOptionDisplayName.
        /// </summary>
        private string _stopOptionDisplayName;

        /// <summary>
        /// Defines the _cancelActivity.
        /// </summary>
        private CancelActivityCommand _cancelActivity;

        /// <summary>
        /// Defines the _confirmActivity.
        /// </summary>
        private ConfirmActivityCommand _confirmActivity;

        /// <summary>
        /// Defines the _isConfirmed.
        /// </summary>
        private bool _isConfirmed;

        /// <summary>
        /// Set to true to finish the dialog. While CloseOnDone has a window attached, the change to
        /// true closes that window.
        /// </summary>
        private bool _isDone;

        /// <summary>
        /// Null until something assigns it. ValidateActivity rejects a null or empty name, so a new
        /// instance starts with IsValid false.
        /// </summary>
        private string _activityName;

        /// <summary>
        /// Defines the _monthSource.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, string>> _monthSource;

        /// <summary>
        /// Defines the _dayStartSource.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, int>> _dayStartSource;

        /// <summary>
        /// Defines the _dayEndSource.
        /// </summary>
        private ObservableCollection<KeyValuePair<int, int>> _dayEndSource;

        /// <summary>
        /// Holds Visibility.Visible, the zero value of the enum, until something assigns it.
        /// Nothing in this class assigns it.
        /// </summary>
        private Visibility _tooltipImageVisibility;

        /// <summary>
        /// Defines the _selectedStartMonth.
        /// </summary>
        private int _selectedStartMonth;

        /// <summary>
        /// Defines the _selectedEndMonth.
        /// </summary>
        private int _selectedEndMonth;

        /// <summary>
        /// Defines the _selectedStartDay.
        /// </summary>
        private int _selectedStartDay;

        /// <summary>
        /// Defines the _selectedEndDay.
        /// </summary>
        private int _selectedEndDay;

        /// <summary>
        /// Defines the _weekDays.
        /// </summary>
        private WeekDays _weekDays;

        /// <summary>
        /// Defines the _startTime.
        /// </summary>
        private TimeSpan _startTime;

        /// <summary>
        /// Defines the _endTime.
        /// </summary>
        private TimeSpan _endTime;

        /// <summary>
        /// Defines the _selectedRaiseIndex.
        /// </summary>
        private double _selectedRaiseIndex;

        /// <summary>
        /// Defines the _selectedSteadyIndex.
        /// </summary>
        private double _selectedSteadyIndex;

        /// <summary>
        /// Defines the _selectedFallIndex.
        /// </summary>
        private double _selectedFallIndex;

        /// <summary>
        /// Defines the _activityEventMaxValue.
        /// </summary>
        private double _activityEventMaxValue;

        /// <summary>
        /// Defines the _activityEventMinValue.
        /// </summary>
        private double _activityEventMinValue;

        /// <summary>
        /// Defines the _activityLevelMaxValue.
        /// </summary>
        private double _activityLevelMaxValue;

        /// <summary>
        /// Defines the _activityLevelMinValue.
        /// </summary>
        private double _activityLevelMinValue;

        /// <summary>
        /// Defines the _startEnableAutomationSignalCheckEs.
        /// </summary>
        private int _startEnableAutomationSignalCheckEs;

        /// <summary>
        /// Defines the _startLevelSet.
        /// </summary>
        private int _startLevelSet;

        /// <summary>
        /// Defines the _startColorSet.
        /// </summary>
        private int _startColorSet;

        /// <summary>
        /// Defines the _startOption.
        /// </summary>
        private int _startOption;

        /// <summary>
        /// Defines the _stopEnableAutomationSignalCheckEs.
        /// </summary>
        private int _stopEnableAutomationSignalCheckEs;

        /// <summary>
        /// Defines the _stopLevelSet.
        /// </summary>
        private int _stopLevelSet;

        /// <summary>
        /// Defines the _stopColorSet.
        /// </summary>
        private int _stopColorSet;

        /// <summary>
        /// Defines the _stopOption.
        /// </summary>
        private int _stopOption;

        /// <summary>
        /// Defines the _availableAutomations.
        /// </summary>
        private Dictionary<SmartLightEnableAutomationSet, string> _availableAutomations;

        /// <summary>
        /// Defines the _availableOptionsSet.
        /// </summary>
        private Dictionary<SmartLightOptionSet, string> _availableOptionsSet;

        #endregion

        #region Constructors

        /// <summary>
        /// isCreateMode defaults to true. The order of the steps matters. ActType and IsCreateMode
        /// are set before Localize, which reads both to choose the Stop label and the window title.
        /// MonthSource is created before PopulateMonth adds to it. Nothing here sets
        /// SelectedStartMonth or SelectedEndMonth, so both stay 0 and both day lists stay empty
        /// until a month is chosen.
        /// </summary>
        public ActivityViewModel(ActivityType actType, bool isCreateMode = true)
        {
            // Runs through the private setter. The value differs from the default only when
            // actType is not the enum's zero value, and only then is PropertyChanged raised.
            this.ActType = actType;

            // Both dictionaries start empty. This class never adds entries to them.
            this.AvailableAutomations = new Dictionary<SmartLightEnableAutomationSet, string>();
            this.AvailableOptionsSet = new Dictionary<SmartLightOptionSet, string>();

            // Each command receives this instance.
            this.CancelActivity = new CancelActivityCommand(this);
            this.ConfirmActivity = new ConfirmActivityCommand(this);

            // StartTime is set before EndTime because its setter pulls EndTime up to meet it. For
            // a wake-up alarm, 0:00 equals the default, so the setter does nothing. For any other
            // type, 10:00 lifts EndTime from its default of zero to 10:00, and the next line then
            // moves it to 10:30. The window starts as 0:00–10:30 or 10:00–10:30.
            this.StartTime = actType == ActivityType.WakeUpAlarm ? new TimeSpan(0, 0, 0) : new TimeSpan(10, 0, 0);
            this.EndTime = new TimeSpan(10, 30, 0);
            // These collections are created once here. The month setters later clear and refill
            // them in place, so bindings stay on the same instances.
            this.MonthSource = new ObservableCollection<KeyValuePair<int, string>>();
            this.DayStartSource = new ObservableCollection<KeyValuePair<int, int>>();
            this.DayEndSource = new ObservableCollection<KeyValuePair<int, int>>();

            // Set before Localize so that WindowTitle reads the final mode.
            this.IsCreateMode = isCreateMode;

            // Runs once. Labels are not recomputed if the culture changes after construction.
            this.Localize();

            // Only the month list is filled now. The day lists are filled when a month is
            // selected.
            this.PopulateMonth();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ActType.
        /// </summary>
        public ActivityType ActType
        {
            get => this._actType;
            // Private setter. The type is fixed in the constructor, so the Stop label chosen once
            // in Localize stays consistent with it.
            private set
            {
                if (this._actType == value)
                {
                    return;
                }

                this._actType = value;
                this.OnPropertyChanged("ActType");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsCreateMode.
        /// </summary>
        public bool IsCreateMode
        {
            get => this._isCreateMode;
            // Private setter. WindowTitle is derived from this value only once, inside Localize.
            private set
            {
                if (this._isCreateMode == value)
                {
                    return;
                }

                this._isCreateMode = value;
                this.OnPropertyChanged("IsCreateMode");
            }
        }

        /// <summary>
        /// The Localize.
        /// </summary>
        private void Localize()
        {
            // Picks the new-activity or edit-activity title from IsCreateMode.
            this.WindowTitle = this.IsCreateMode ? UILabels.NewActivity.Localize() : UILabels.EditActivity.Localize();
            // The two button captions come from casting localization keys to string. All other
            // labels go through Localize().
            this.BtnConfirm = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            this.BtnCancel = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;

            this.ActivityNameLbl = UILabels.ActivityName.Localize();
            this.From = UILabels.From.Localize();
            this.To = UILabels.To.Localize();
            this.Start = UILabels.StartTime.Localize();
            // A wake-up alarm shows the ReadyAt label for its end time. Every other type shows
            // EndTime.
            this.Stop = this.ActType != ActivityType.WakeUpAlarm ? UILabels.EndTime.Localize() : UILabels.ReadyAt.Localize();
            this.DuringActivityTime = UILabels.DuringTimePeriod.Localize();
            this.MovementUpDown = UILabels.UpDownMovment.Localize();

            // The start and stop groups receive identical captions, in the same order.
            this.StartEnableAutomationsDisplayName = ModelLabels.EnableAutomationSignal.Localize();
            this.StartLevelSetDisplayName = ModelLabels.SmartLightSetLevel.Localize();
            this.StartColorSetDisplayName = ModelLabels.SmartLightSetTemperature.Localize();
            this.StartOptionDisplayName = ModelLabels.SmartLightOption.Localize();
            this.StopEnableAutomationsDisplayName = ModelLabels.EnableAutomationSignal.Localize();
            this.StopLevelSetDisplayName = ModelLabels.SmartLightSetLevel.Localize();
            this.StopColorSetDisplayName = ModelLabels.SmartLightSetTemperature.Localize();
            this.StopOptionDisplayName = ModelLabels.SmartLightOption.Localize();
        }
        /// <summary>
        /// Gets or sets the WindowTitle.
        /// </summary>
        public string WindowTitle
        {
            get => this._windowTitle;
            set
            {
                // Ordinal comparison, so assigning an unchanged string raises no PropertyChanged.
                // The string label setters below follow the same guard.
                if (string.Equals(this._windowTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._windowTitle = value;
                this.OnPropertyChanged("WindowTitle");
            }
        }

        /// <summary>
        /// Gets or sets the BtnConfirm.
        /// </summary>
        public string BtnConfirm
        {
            get => this._btnConfirm;
            set
            {
                if (string.Equals(this._btnConfirm, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._btnConfirm = value;
                this.OnPropertyChanged("BtnConfirm");
            }
        }

        /// <summary>
        /// Gets or sets the BtnCancel.
        /// </summary>
        public string BtnCancel
        {
            get => this._btnCancel;
            set
            {
                if (string.Equals(this._btnCancel, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._btnCancel = value;
                this.OnPropertyChanged("BtnCancel");
            }
        }

        /// <summary>
        /// Gets or sets the ActivityNameLbl.
        /// </summary>
        public string ActivityNameLbl
        {
            get => this._activityNameLbl;
            set
            {
                if (string.Equals(this._activityNameLbl, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._activityNameLbl = value;
                this.OnPropertyChanged("ActivityNameLbl");
            }
        }
        /// <summary>
        /// Gets or sets the From.
        /// </summary>
        public string From
        {
            get => this._from;
            set
            {
                if (string.Equals(this._from, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._from = value;
                this.OnPropertyChanged("From");
            }
        }

        /// <summary>
        /// Gets or sets the To.
        /// </summary>
        public string To
        {
            get => this._to;
            set
            {
                if (string.Equals(this._to, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._to = value;
                this.OnPropertyChanged("To");
            }
        }

        /// <summary>
        /// Gets or sets the Start.
        /// </summary>
        public string Start
        {
            get => this._start;
            set
            {
                if (string.Equals(this._start, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._start = value;
                this.OnPropertyChanged("Start");
            }
        }

        /// <summary>
        /// Gets or sets the Stop.
        /// </summary>
        public string Stop
        {
            get => this._stop;
            set
            {
                if (string.Equals(this._stop, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._stop = value;
                this.OnPropertyChanged("Stop");
            }
        }

        /// <summary>
        /// Gets or sets the DuringActivityTime.
        /// </summary>
        public string DuringActivityTime
        {
            get => this._duringActivityTime;
            set
            {
                if (string.Equals(this._duringActivityTime, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._duringActivityTime = value;
                this.OnPropertyChanged("DuringActivityTime");
            }
        }

        /// <summary>
        /// Gets or sets the MovementUpDown.
        /// </summary>
        public string MovementUpDown
        {
            get => this._movementUpDown;
            set
            {
                if (string.Equals(this._movementUpDown, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._movementUpDown = value;
                this.OnPropertyChanged("MovementUpDown");
            }
        }

        /// <summary>
        /// Gets or sets the StartEnableAutomationsDisplayName.
        /// </summary>
        public string StartEnableAutomationsDisplayName
        {
            get => this._startEnableAutomationsDisplayName;
            set
            {
                if (string.Equals(this._startEnableAutomationsDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._startEnableAutomationsDisplayName = value;
                this.OnPropertyChanged("StartEnableAutomationsDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StartLevelSetDisplayName.
        /// </summary>
        public string StartLevelSetDisplayName
        {
            get => this._startLevelSetDisplayName;
            set
            {
                if (string.Equals(this._startLevelSetDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._startLevelSetDisplayName = value;
                this.OnPropertyChanged("StartLevelSetDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StartColorSetDisplayName.
        /// </summary>
        public string StartColorSetDisplayName
        {
            get => this._startColorSetDisplayName;
            set
            {
                if (string.Equals(this._startColorSetDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._startColorSetDisplayName = value;
                this.OnPropertyChanged("StartColorSetDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StartOptionDisplayName.
        /// </summary>
        public string StartOptionDisplayName
        {
            get => this._startOptionDisplayName;
            set
            {
                if (string.Equals(this._startOptionDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._startOptionDisplayName = value;
                this.OnPropertyChanged("StartOptionDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StopEnableAutomationsDisplayName.
        /// </summary>
        public string StopEnableAutomationsDisplayName
        {
            get => this._stopEnableAutomationsDisplayName;
            set
            {
                if (string.Equals(this._stopEnableAutomationsDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._stopEnableAutomationsDisplayName = value;
                this.OnPropertyChanged("StopEnableAutomationsDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StopLevelSetDisplayName.
        /// </summary>
        public string StopLevelSetDisplayName
        {
            get => this._stopLevelSetDisplayName;
            set
            {
                if (string.Equals(this._stopLevelSetDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._stopLevelSetDisplayName = value;
                this.OnPropertyChanged("StopLevelSetDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StopColorSetDisplayName.
        /// </summary>
        public string StopColorSetDisplayName
        {
            get => this._stopColorSetDisplayName;
            set
            {
                if (string.Equals(this._stopColorSetDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._stopColorSetDisplayName = value;
                this.OnPropertyChanged("StopColorSetDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the StopOptionDisplayName.
        /// </summary>
        public string StopOptionDisplayName
        {
            get => this._stopOptionDisplayName;
            set
            {
                if (string.Equals(this._stopOptionDisplayName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._stopOptionDisplayName = value;
                this.OnPropertyChanged("StopOptionDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the CancelActivity.
        /// </summary>
        public CancelActivityCommand CancelActivity
        {
            get => this._cancelActivity;
            set
            {
                // Only an assignment that object.Equals treats as different raises the
                // notification. The constructor assigns both commands once.
                if (object.Equals(this._cancelActivity, value))
                {
                    return;
                }

                this._cancelActivity = value;
                // nameof keeps the raised name in step with the property if it is renamed. The
                // string literals used by the older setters do not.
                this.OnPropertyChanged(nameof(this.CancelActivity));
            }
        }

        /// <summary>
        /// Gets or sets the ConfirmActivity.
        /// </summary>
        public ConfirmActivityCommand ConfirmActivity
        {
            get => this._confirmActivity;
            set
            {
                if (object.Equals(this._confirmActivity, value))
                {
                    return;
                }

                this._confirmActivity = value;
                this.OnPropertyChanged(nameof(this.ConfirmActivity));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsConfirmed.
        /// </summary>
        public bool IsConfirmed
        {
            get => this._isConfirmed;
            set
            {
                // A plain flag. It plays no part in IsValid or in closing, since CloseOnDone
                // watches only IsDone.
                if (this._isConfirmed == value)
                {
                    return;
                }

                this._isConfirmed = value;
                this.OnPropertyChanged("IsConfirmed");
            }
        }

        public bool IsDone
        {
            get => this._isDone;
            set
            {
                // The notification fires only on a real change. Setting true while IsDone is
                // already true raises nothing, so the CloseOnDone handler sees only the transition
                // to true.
                if (this._isDone != value)
                {
                    this._isDone = value;
                    this.OnPropertyChanged(nameof(this.IsDone));
                }
            }        
        }
        public string ActivityName
        {
            get => this._activityName;
            set
            {
                // String != compares ordinally by value. IsValid is raised as well because
                // ValidateActivity requires a name that is not null or empty. A name made only of
                // spaces passes that check.
                if (this._activityName != value)
                {
                    this._activityName = value;
                    this.OnPropertyChanged(nameof(this.ActivityName));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MonthSource.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, string>> MonthSource
        {
            get => this._monthSource;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Only assigning a different collection notifies. Items added to the current one
                // rely on the collection's own change events.
                if (object.Equals(this._monthSource, value))
                {
                    return;
                }

                this._monthSource = value;
                this.OnPropertyChanged(nameof(this.MonthSource));
            }
        }

        /// <summary>
        /// Gets or sets the DayStartSource.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, int>> DayStartSource
        {
            get => this._dayStartSource;
            set
            {
                // The start month setter clears and refills the existing instance rather than
                // assigning a new one. This setter therefore notifies only when a caller swaps the
                // collection itself.
                if (object.Equals(this._dayStartSource, value))
                {
                    return;
                }

                this._dayStartSource = value;
                this.OnPropertyChanged(nameof(this.DayStartSource));
            }
        }

        /// <summary>
        /// Gets or sets the DayEndSource.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, int>> DayEndSource
        {
            get => this._dayEndSource;
            set
            {
                if (object.Equals(this._dayEndSource, value))
                {
                    return;
                }

                this._dayEndSource = value;
                this.OnPropertyChanged(nameof(this.DayEndSource));
            }
        }

        /// <summary>
        /// The PopulateMonth.
        /// </summary>
        protected void PopulateMonth()
        {
            // Keys 1 to 12 are the values expected in SelectedStartMonth and SelectedEndMonth, and
            // the only ones GetMonthMaxDays maps to a length. The method appends without clearing,
            // so a second call would list every month twice.
            this.MonthSource.Add(new KeyValuePair<int, string>(1, ModelLabels.January.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(2, ModelLabels.February.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(3, ModelLabels.March.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(4, ModelLabels.April.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(5, ModelLabels.May.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(6, ModelLabels.June.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(7, ModelLabels.July.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(8, ModelLabels.August.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(9, ModelLabels.September.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(10, ModelLabels.October.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(11, ModelLabels.November.Localize()));
            this.MonthSource.Add(new KeyValuePair<int, string>(12, ModelLabels.December.Localize()));
        }

        /// <summary>
        /// The UpdateStartDayOnMonthChange.
        /// </summary>
        public void UpdateStartDayOnMonthChange()
        {
            // Called from the SelectedStartMonth setter after the new month is stored, so
            // GetMonthMaxDays sees it. The list is refilled with pairs whose key and value are
            // both the day number. Month 4 gives 1 to 30, month 2 gives 1 to 29, and a month
            // outside 1 to 12 gives an empty list.
            this.DayStartSource.Clear();
            for (int i = 1; i <= this.GetMonthMaxDays(this.SelectedStartMonth); i++)
            {
                this.DayStartSource.Add(new KeyValuePair<int, int>(i, i));
            }

            // The start day always resets to the first of the month. This raises SelectedStartDay
            // and IsValid only when the day was not already 1.
            this.SelectedStartDay = 1;
        }

        /// <summary>
        /// The UpdateEndDayOnMonthChange.
        /// </summary>
        public void UpdateEndDayOnMonthChange()
        {
            // Same rebuild as for the start side, using SelectedEndMonth and DayEndSource.
            this.DayEndSource.Clear();
            for (int i = 1; i <= this.GetMonthMaxDays(this.SelectedEndMonth); i++)
            {
                this.DayEndSource.Add(new KeyValuePair<int, int>(i, i));
            }

            // Assigning 1 first means the next assignment always differs from the stored value,
            // since every listed month has more than one day. SelectedEndDay therefore raises its
            // notification even when both months share a length, as from January to March where 31
            // stays 31. The end day settles on the month's last day, for example 30 for month 6.
            // For a month outside 1 to 12 it ends at 0.
            this.SelectedEndDay = 1;
            this.SelectedEndDay = this.GetMonthMaxDays(this.SelectedEndMonth);
        }

        /// <summary>
        /// The GetMonthMaxDays.
        /// </summary>
        /// <param name="monthIndex">The monthIndex<see cref="int"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        private int GetMonthMaxDays(int monthIndex)
        {
            // Lengths are fixed per month, with no year. February always gives 29, so day 29 is
            // offered for February in every year. Any index outside 1 to 12, including the initial
            // 0, leaves days at 0.
            int days = 0;
            switch (monthIndex)
            {
                case 1:
                    days = 31;
                    break;
                case 2:
                    days = 29;
                    break;
                case 3:
                    days = 31;
                    break;
                case 4:
                    days = 30;
                    break;
                case 5:
                    days = 31;
                    break;
                case 6:
                    days = 30;
                    break;
                case 7:
                    days = 31;
                    break;
                case 8:
                    days = 31;
                    break;
                case 9:
                    days = 30;
                    break;
                case 10:
                    days = 31;
                    break;
                case 11:
                    days = 30;
                    break;
                case 12:
                    days = 31;
                    break;
            }

            return days;
        }

        /// <summary>
        /// Gets or sets the TooltipImageVisibility.
        /// </summary>
        public Visibility TooltipImageVisibility
        {
            get => this._tooltipImageVisibility;
            set
            {
                // Notifies only when the value actually changes. No other property depends on it.
                if (this._tooltipImageVisibility != value)
                {
                    this._tooltipImageVisibility = value;
                    this.OnPropertyChanged(nameof(this.TooltipImageVisibility));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedStartMonth.
        /// </summary>
        public int SelectedStartMonth
        {
            get => this._selectedStartMonth;
            set
            {
                // The day list is rebuilt before SelectedStartMonth is announced. Listeners first
                // see the new days and the reset SelectedStartDay, and IsValid comes last. Because
                // the start day resets to 1, choosing the same month as the end never fails the
                // day check in ValidateActivity.
                if (this._selectedStartMonth != value)
                {
                    this._selectedStartMonth = value;
                    this.UpdateStartDayOnMonthChange();
                    this.OnPropertyChanged(nameof(this.SelectedStartMonth));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedEndMonth.
        /// </summary>
        public int SelectedEndMonth
        {
            get => this._selectedEndMonth;
            set
            {
                // Rebuilding the end days moves SelectedEndDay to the month's last day. With equal
                // start and end months, the day check in ValidateActivity then passes whatever
                // start day is selected.
                if (this._selectedEndMonth != value)
                {
                    this._selectedEndMonth = value;
                    this.UpdateEndDayOnMonthChange();
                    this.OnPropertyChanged(nameof(this.SelectedEndMonth));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedStartDay.
        /// </summary>
        public int SelectedStartDay
        {
            get => this._selectedStartDay;
            set
            {
                // Not checked against DayStartSource. The value is stored as given, and only
                // ValidateActivity compares it with the end day.
                if (this._selectedStartDay == value)
                {
                    return;
                }

                this._selectedStartDay = value;
                this.OnPropertyChanged(nameof(this.SelectedStartDay));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Gets or sets the SelectedEndDay.
        /// </summary>
        public int SelectedEndDay
        {
            get => this._selectedEndDay;
            set
            {
                // Also assigned by UpdateEndDayOnMonthChange. Like the start day, it is not
                // checked against its day list.
                if (this._selectedEndDay == value)
                {
                    return;
                }

                this._selectedEndDay = value;
                this.OnPropertyChanged(nameof(this.SelectedEndDay));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Gets or sets the WeekDays.
        /// </summary>
        public WeekDays WeekDays
        {
            get => this._weekDays;
            set
            {
                // Compared as an enum of day flags. A value of 0 means no day is selected, which
                // ValidateActivity rejects. The default is 0, so a new instance starts invalid on
                // this count too.
                if (this._weekDays != value)
                {
                    this._weekDays = value;
                    this.OnPropertyChanged(nameof(this.WeekDays));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StartTime.
        /// </summary>
        public TimeSpan StartTime
        {
            get => this._startTime;
            set
            {
                // If the new start passes the current end, EndTime is raised to match through its
                // own setter. That setter fires EndTime and IsValid before StartTime is announced.
                // The two times are then equal, which ValidateActivity still rejects. With an end
                // of 10:30, setting the start to 11:00 makes both 11:00 and leaves IsValid false
                // until the end is moved later.
                if (this._startTime != value)
                {
                    this._startTime = value;
                    if (this._endTime < this._startTime)
                    {
                        this.EndTime = this._startTime;
                    }

                    this.OnPropertyChanged(nameof(this.StartTime));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Gets or sets the EndTime.
        /// </summary>
        public TimeSpan EndTime
        {
            get => this._endTime;
            set
            {
                // No check against StartTime here. An end earlier than the start is stored as
                // given and only makes IsValid false.
                if (this._endTime != value)
                {
                    this._endTime = value;
                    this.OnPropertyChanged(nameof(this.EndTime));
                    OnPropertyChanged(nameof(IsValid));
                }
            }
        }

        /// <summary>
        /// Recomputed on every read and has no backing field. Each input's setter therefore raises
        /// the IsValid notification itself, and a new input that affects validation needs that call
        /// too.
        /// </summary>
        public bool IsValid => ValidateActivity();

        private bool ValidateActivity()
        {
            // The date range may not wrap the year. A start month of 11 with an end month of 2
            // returns false.
            if (SelectedEndMonth < SelectedStartMonth)
                return false;
            // Within one month the end day may equal the start day, so a single-day range passes.
            if (SelectedEndMonth == SelectedStartMonth && SelectedEndDay < SelectedStartDay)
                return false;
            // The time window must be strictly positive, so 10:00 to 10:00 fails. Times are
            // compared within a single day, so a window such as 22:00 to 02:00 fails as well.
            if (EndTime <= StartTime)
                return false;
            // Null or empty fails. Whitespace is accepted.
            if (string.IsNullOrEmpty(ActivityName))
                return false;
            // At least one weekday flag must be set.
            if (WeekDays == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Gets or sets the SelectedRaiseIndex.
        /// </summary>
        public double SelectedRaiseIndex
        {
            get => this._selectedRaiseIndex;
            set
            {
                // Exact double comparison. Values are stored as given, with no check against the
                // min and max properties below.
                if (this._selectedRaiseIndex != value)
                {
                    this._selectedRaiseIndex = value;
                    this.OnPropertyChanged(nameof(this.SelectedRaiseIndex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedSteadyIndex.
        /// </summary>
        public double SelectedSteadyIndex
        {
            get => this._selectedSteadyIndex;
            set
            {
                if (this._selectedSteadyIndex != value)
                {
                    this._selectedSteadyIndex = value;
                    this.OnPropertyChanged(nameof(this.SelectedSteadyIndex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedFallIndex.
        /// </summary>
        public double SelectedFallIndex
        {
            get => this._selectedFallIndex;
            set
            {
                if (this._selectedFallIndex != value)
                {
                    this._selectedFallIndex = value;
                    this.OnPropertyChanged(nameof(this.SelectedFallIndex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityEventMaxValue.
        /// </summary>
        public double ActivityEventMaxValue
        {
            get => this._activityEventMaxValue;
            set
            {
                // The max and min properties are independent. Nothing here keeps a min at or below
                // its max, and none of them affects IsValid.
                if (this._activityEventMaxValue != value)
                {
                    this._activityEventMaxValue = value;
                    this.OnPropertyChanged(nameof(this.ActivityEventMaxValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityEventMinValue.
        /// </summary>
        public double ActivityEventMinValue
        {
            get => this._activityEventMinValue;
            set
            {
                if (this._activityEventMinValue != value)
                {
                    this._activityEventMinValue = value;
                    this.OnPropertyChanged(nameof(this.ActivityEventMinValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityLevelMaxValue.
        /// </summary>
        public double ActivityLevelMaxValue
        {
            get => this._activityLevelMaxValue;
            set
            {
                if (this._activityLevelMaxValue != value)
                {
                    this._activityLevelMaxValue = value;
                    this.OnPropertyChanged(nameof(this.ActivityLevelMaxValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ActivityLevelMinValue.
        /// </summary>
        public double ActivityLevelMinValue
        {
            get => this._activityLevelMinValue;
            set
            {
                if (this._activityLevelMinValue != value)
                {
                    this._activityLevelMinValue = value;
                    this.OnPropertyChanged(nameof(this.ActivityLevelMinValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the AvailableAutomations.
        /// </summary>
        public Dictionary<SmartLightEnableAutomationSet, string> AvailableAutomations
        {
            get => this._availableAutomations;
            set
            {
                // Dictionary raises no change events, so entries added after binding are not
                // announced. Only assigning a different dictionary instance raises
                // AvailableAutomations.
                if (object.Equals(this._availableAutomations, value))
                {
                    return;
                }

                this._availableAutomations = value;
                this.OnPropertyChanged(nameof(this.AvailableAutomations));
            }
        }

        /// <summary>
        /// Gets or sets the AvailableOptionsSet.
        /// </summary>
        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet
        {
            get => this._availableOptionsSet;
            set
            {
                // Same rule as AvailableAutomations: only replacing the dictionary notifies.
                if (object.Equals(this._availableOptionsSet, value))
                {
                    return;
                }

                this._availableOptionsSet = value;
                this.OnPropertyChanged(nameof(this.AvailableOptionsSet));
            }
        }
        /// <summary>
        /// Gets or sets the StartEnableAutomationSignalCheckEs.
        /// </summary>
        public int StartEnableAutomationSignalCheckEs
        {
            get => this._startEnableAutomationSignalCheckEs;
            set
            {
                // The start settings below are plain ints stored as given. They are not part of
                // IsValid, and the setters do not check them against AvailableAutomations or
                // AvailableOptionsSet.
                if (this._startEnableAutomationSignalCheckEs != value)
                {
                    this._startEnableAutomationSignalCheckEs = value;
                    this.OnPropertyChanged(nameof(this.StartEnableAutomationSignalCheckEs));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StartLevelSet.
        /// </summary>
        public int StartLevelSet
        {
            get => this._startLevelSet;
            set
            {
                if (this._startLevelSet != value)
                {
                    this._startLevelSet = value;
                    this.OnPropertyChanged(nameof(this.StartLevelSet));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StartColorSet.
        /// </summary>
        public int StartColorSet
        {
            get => this._startColorSet;
            set
            {
                if (this._startColorSet != value)
                {
                    this._startColorSet = value;
                    this.OnPropertyChanged(nameof(this.StartColorSet));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StartOption.
        /// </summary>
        public int StartOption
        {
            get => this._startOption;
            set
            {
                if (this._startOption != value)
                {
                    this._startOption = value;
                    this.OnPropertyChanged(nameof(this.StartOption));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StopEnableAutomationSignalCheckEs.
        /// </summary>
        public int StopEnableAutomationSignalCheckEs
        {
            get => this._stopEnableAutomationSignalCheckEs;
            set
            {
                // The stop group mirrors the start group field for field. The two groups are never
                // compared with each other.
                if (this._stopEnableAutomationSignalCheckEs != value)
                {
                    this._stopEnableAutomationSignalCheckEs = value;
                    this.OnPropertyChanged(nameof(this.StopEnableAutomationSignalCheckEs));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StopLevelSet.
        /// </summary>
        public int StopLevelSet
        {
            get => this._stopLevelSet;
            set
            {
                if (this._stopLevelSet != value)
                {
                    this._stopLevelSet = value;
                    this.OnPropertyChanged(nameof(this.StopLevelSet));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StopColorSet.
        /// </summary>
        public int StopColorSet
        {
            get => this._stopColorSet;
            set
            {
                if (this._stopColorSet != value)
                {
                    this._stopColorSet = value;
                    this.OnPropertyChanged(nameof(this.StopColorSet));
                }
            }
        }

        /// <summary>
        /// Gets or sets the StopOption.
        /// </summary>
        public int StopOption
        {
            get => this._stopOption;
            set
            {
                if (this._stopOption != value)
                {
                    this._stopOption = value;
                    this.OnPropertyChanged(nameof(this.StopOption));
                }
            }
        }

        #endregion

        /// <summary>
        /// OK and Cancel end with IsDone, which closes the activity's window. IsDone is cleared
        /// first, since one view model may serve several windows in turn.
        /// </summary>
        internal void CloseOnDone(Window window)
        {
            // If IsDone stayed true from an earlier window, setting it true again would raise
            // nothing, and this window would never close. The reset runs before the handler is
            // attached, so it cannot close anything itself.
            this.IsDone = false;
            // Reacts only to IsDone turning true. Other properties and the reset to false are
            // ignored.
            System.ComponentModel.PropertyChangedEventHandler onDone = (s, e) => { if (e.PropertyName == nameof(this.IsDone) && this.IsDone) window.Close(); };
            this.PropertyChanged += onDone;
            // Detaching on Closed removes the handler. The view model then holds no reference to
            // this window, and a later IsDone meant for another window does not reach it.
            window.Closed += (s, e) => this.PropertyChanged -= onDone;
        }
    }

}
