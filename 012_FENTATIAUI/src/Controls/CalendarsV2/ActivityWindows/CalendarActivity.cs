/*
 * A view model for one calendar activity. It holds the activity's date range (month and day), its
 * weekdays and start and end times, plus numeric parameters whose meaning depends on the activity
 * type. Each property setter stores a new value and calls OnPropertyChanged with the property's
 * name, but only when the value actually differs. UpdateGraphics is the only place the Txt*
 * display strings are built from the raw values, so callers must run it after changing those
 * values, or the text stays stale. It uses GetMonthString for the dates and GetActionsString for
 * the type-specific summary.
 */
namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows
{
    using DevExpress.XtraScheduler;
    using System;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    public class CalendarActivity : BaseViewModel
    {
        #region Private Fields

        private int activityId = 0;
        private string activityName;
        /// <summary>
        /// Month fields start at 0, which is outside 1–12, so until a real month is assigned
        /// GetMonthString renders them as "-".
        /// </summary>
        private int startMonth = 0;
        private int endMonth = 0;
        /// <summary>
        /// Day fields default to 0 and are printed as plain numbers, so an unset day shows as "0"
        /// in the date text.
        /// </summary>
        private int startDay;
        private int endDay;
        private WeekDays weekDays;
        private TimeSpan startTime;
        private TimeSpan endTime;
        /// <summary>
        /// The index values are doubles, but UpdateGraphics casts them to int before formatting,
        /// which truncates toward zero; for example, 2.7 is displayed as 2.
        /// </summary>
        private double raiseIndex;
        private double steadyIndex;
        private double fallIndex;
        private int raiseEnableAutomationSignalCheckEs = 0;
        /// <summary>
        /// For ManualService and Washer activities, UpdateGraphics shows RaiseLevelSet and
        /// FallLevelSet in the action text in place of RaiseIndex and FallIndex.
        /// </summary>
        private int raiseLevelSet;
        private int raiseColorSet;
        private int raiseOption;
        private int fallEnableAutomationSignalCheckEs = 0;
        private int fallLevelSet = 0;
        private int fallColorSet = 0;
        private int fallOption = 0;
        private ActivityType activityType;
        /// <summary>
        /// These six strings are derived display text. UpdateGraphics rewrites them from the raw
        /// fields and nothing else in the class computes them.
        /// </summary>
        private string txtStartActivity;
        private string txtEndActivity;
        private string txtStartTime;
        private string txtEndTime;
        private string txtWeekDays;
        private string txtActions;

        #endregion Private Fields

        #region Public Constructors

        public CalendarActivity()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Every setter in this region returns early when the new value equals the stored one. A
        /// notification fires only on a real change, so bindings are not refreshed by redundant
        /// assignments.
        /// </summary>
        public int ActivityId
        {
            get { return this.activityId; }
            set
            {
                if (this.activityId == value)
                {
                    return;
                }

                this.activityId = value;
                this.OnPropertyChanged("ActivityId");
            }
        }

        public string ActivityName
        {
            get { return this.activityName; }
            set
            {
                // Ordinal comparison treats two nulls as equal, so assigning null to an
                // already-null name raises no notification. Strings differing only in case do
                // notify.
                if (string.Equals(this.activityName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.activityName = value;
                this.OnPropertyChanged("ActivityName");
            }
        }

        public int StartMonth
        {
            get { return this.startMonth; }
            set
            {
                if (this.startMonth == value)
                {
                    return;
                }

                this.startMonth = value;
                this.OnPropertyChanged("StartMonth");
            }
        }

        public int EndMonth
        {
            get { return this.endMonth; }
            set
            {
                if (this.endMonth == value)
                {
                    return;
                }

                this.endMonth = value;
                this.OnPropertyChanged("EndMonth");
            }
        }

        public int StartDay
        {
            get { return this.startDay; }
            set
            {
                if (this.startDay == value)
                {
                    return;
                }

                this.startDay = value;
                this.OnPropertyChanged("StartDay");
            }
        }

        public int EndDay
        {
            get { return this.endDay; }
            set
            {
                if (this.endDay == value)
                {
                    return;
                }

                this.endDay = value;
                this.OnPropertyChanged("EndDay");
            }
        }

        /// <summary>
        /// Enum equality is by underlying value, so assigning the same combination of days again
        /// does not notify.
        /// </summary>
        public WeekDays WeekDays
        {
            get { return this.weekDays; }
            set
            {
                if (this.weekDays == value)
                {
                    return;
                }

                this.weekDays = value;
                this.OnPropertyChanged("WeekDays");
            }
        }

        public TimeSpan StartTime
        {
            get { return this.startTime; }
            set
            {
                // TimeSpan equality compares the exact tick count, so values that format to the
                // same "hh:mm" text but differ in seconds still notify.
                if (TimeSpan.Equals(this.startTime, value))
                {
                    return;
                }

                this.startTime = value;
                this.OnPropertyChanged("StartTime");
            }
        }

        public TimeSpan EndTime
        {
            get { return this.endTime; }
            set
            {
                if (TimeSpan.Equals(this.endTime, value))
                {
                    return;
                }

                this.endTime = value;
                this.OnPropertyChanged("EndTime");
            }
        }

        public double RaiseIndex
        {
            get { return this.raiseIndex; }
            set
            {
                // With double ==, NaN never equals itself, so assigning NaN raises a notification
                // every time, even when the stored value is already NaN.
                if (this.raiseIndex == value)
                {
                    return;
                }

                this.raiseIndex = value;
                this.OnPropertyChanged("RaiseIndex");
            }
        }

        public double SteadyIndex
        {
            get { return this.steadyIndex; }
            set
            {
                if (this.steadyIndex == value)
                {
                    return;
                }

                this.steadyIndex = value;
                this.OnPropertyChanged("SteadyIndex");
            }
        }

        public double FallIndex
        {
            get { return this.fallIndex; }
            set
            {
                if (this.fallIndex == value)
                {
                    return;
                }

                this.fallIndex = value;
                this.OnPropertyChanged("FallIndex");
            }
        }

        public int RaiseEnableAutomationSignalCheckEs
        {
            get { return this.raiseEnableAutomationSignalCheckEs; }
            set
            {
                if (this.raiseEnableAutomationSignalCheckEs == value)
                {
                    return;
                }

                this.raiseEnableAutomationSignalCheckEs = value;
                this.OnPropertyChanged("RaiseEnableAutomationSignalCheckEs");
            }
        }

        public int RaiseLevelSet
        {
            get { return this.raiseLevelSet; }
            set
            {
                if (this.raiseLevelSet == value)
                {
                    return;
                }

                this.raiseLevelSet = value;
                this.OnPropertyChanged("RaiseLevelSet");
            }
        }

        public int RaiseColorSet
        {
            get { return this.raiseColorSet; }
            set
            {
                if (this.raiseColorSet == value)
                {
                    return;
                }

                this.raiseColorSet = value;
                this.OnPropertyChanged("RaiseColorSet");
            }
        }

        public int RaiseOption
        {
            get { return this.raiseOption; }
            set
            {
                if (this.raiseOption == value)
                {
                    return;
                }

                this.raiseOption = value;
                this.OnPropertyChanged("RaiseOption");
            }
        }

        public int FallEnableAutomationSignalCheckEs
        {
            get { return this.fallEnableAutomationSignalCheckEs; }
            set
            {
                if (this.fallEnableAutomationSignalCheckEs == value)
                {
                    return;
                }

                this.fallEnableAutomationSignalCheckEs = value;
                this.OnPropertyChanged("FallEnableAutomationSignalCheckEs");
            }
        }

        public int FallLevelSet
        {
            get { return this.fallLevelSet; }
            set
            {
                if (this.fallLevelSet == value)
                {
                    return;
                }

                this.fallLevelSet = value;
                this.OnPropertyChanged("FallLevelSet");
            }
        }

        public int FallColorSet
        {
            get { return this.fallColorSet; }
            set
            {
                if (this.fallColorSet == value)
                {
                    return;
                }

                this.fallColorSet = value;
                this.OnPropertyChanged("FallColorSet");
            }
        }

        public int FallOption
        {
            get { return this.fallOption; }
            set
            {
                if (this.fallOption == value)
                {
                    return;
                }

                this.fallOption = value;
                this.OnPropertyChanged("FallOption");
            }
        }

        public ActivityType ActivityType
        {
            get { return this.activityType; }
            set
            {
                if (this.activityType == value)
                {
                    return;
                }

                this.activityType = value;
                this.OnPropertyChanged("ActivityType");
            }
        }

        public string TxtStartActivity
        {
            get { return this.txtStartActivity; }
            set
            {
                if (string.Equals(this.txtStartActivity, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtStartActivity = value;
                this.OnPropertyChanged("TxtStartActivity");
            }
        }

        public string TxtEndActivity
        {
            get { return this.txtEndActivity; }
            set
            {
                if (string.Equals(this.txtEndActivity, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtEndActivity = value;
                this.OnPropertyChanged("TxtEndActivity");
            }
        }

        public string TxtStartTime
        {
            get { return this.txtStartTime; }
            set
            {
                if (string.Equals(this.txtStartTime, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtStartTime = value;
                this.OnPropertyChanged("TxtStartTime");
            }
        }

        public string TxtEndTime
        {
            get { return this.txtEndTime; }
            set
            {
                if (string.Equals(this.txtEndTime, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtEndTime = value;
                this.OnPropertyChanged("TxtEndTime");
            }
        }

        public string TxtWeekDays
        {
            get { return this.txtWeekDays; }
            set
            {
                if (string.Equals(this.txtWeekDays, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtWeekDays = value;
                this.OnPropertyChanged("TxtWeekDays");
            }
        }

        public string TxtActions
        {
            get { return this.txtActions; }
            set
            {
                if (string.Equals(this.txtActions, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.txtActions = value;
                this.OnPropertyChanged("TxtActions");
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Rebuilds every Txt* display string from the current raw values. Each Txt* setter
        /// notifies if its text changed, and five of them are then notified again unconditionally.
        /// </summary>
        public void UpdateGraphics()
        {
            // Builds "month / day" text. For example, StartMonth 3 and StartDay 15 give the
            // localized March label followed by " / 15", while StartMonth 0 gives "- / 15".
            this.TxtStartActivity = this.GetMonthString(this.StartMonth) + " / " + this.StartDay.ToString();
            this.TxtEndActivity = this.GetMonthString(this.EndMonth) + " / " + this.EndDay.ToString();

            // Ready activities show " - " instead of a start time, while the end time is always
            // formatted. The "hh\\:mm" format prints only the hours component (0–23) and minutes,
            // so a 25-hour TimeSpan would show "01:00".
            this.TxtStartTime = this.ActivityType != ActivityType.Ready ? this.StartTime.ToString("hh\\:mm") : " - ";
            this.TxtEndTime = this.EndTime.ToString("hh\\:mm");

            // Uses the enum's own ToString text, so weekday names are not passed through Localize
            // like the month names are.
            this.TxtWeekDays = this.WeekDays.ToString();

            // ManualService and Washer pass the level-set integers as the raise and fall values.
            // Their branches in GetActionsString ignore the steady value, so the SteadyIndex
            // argument has no effect on their text.
            if (this.ActivityType == ActivityType.ManualService || this.ActivityType == ActivityType.Washer)
            {
                this.TxtActions = this.GetActionsString(this.ActivityType, this.RaiseLevelSet, (int)this.SteadyIndex, this.FallLevelSet);
            }
            else
            {
                // Every other type passes the three indexes truncated to int. For TiltingService
                // these ints are handed to MovementAndTiltHelper.GetPositionFromWord as words, so
                // a fractional part would be dropped before that conversion.
                this.TxtActions = this.GetActionsString(this.ActivityType, (int)this.RaiseIndex, (int)this.SteadyIndex, (int)this.FallIndex);
            }

            // These calls notify the five text properties even when their setters just skipped
            // notifying because the text was unchanged, so bound views refresh on every
            // UpdateGraphics. TxtActions is absent from the list and notifies only through its own
            // setter when its text changes.
            this.OnPropertyChanged("TxtStartActivity");
            this.OnPropertyChanged("TxtEndActivity");
            this.OnPropertyChanged("TxtStartTime");
            this.OnPropertyChanged("TxtEndTime");
            this.OnPropertyChanged("TxtWeekDays");
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Maps an activity type and three integers to the action summary shown in TxtActions.
        /// Types without a case fall to default and return an empty string.
        /// </summary>
        private string GetActionsString(ActivityType activityType, int raiseIndex, int steadyIndex, int fallIndex)
        {
            var result = string.Empty;

            switch (activityType)
            {
                case ActivityType.StableService:
                    // All three numbers are joined with " : "; for example, 1, 5 and 2 give "1 : 5
                    // : 2".
                    result = raiseIndex.ToString() + " : " + steadyIndex.ToString() + " : " + fallIndex.ToString();
                    break;
                case ActivityType.TiltingService:
                    // The raise and fall values are converted into Position values and rendered as
                    // movement and tilt text, while the steady value in the middle stays a plain
                    // number.
                    MovementAndTiltHelper.Position raisePosition = MovementAndTiltHelper.GetPositionFromWord(raiseIndex);
                    MovementAndTiltHelper.Position fallPosition = MovementAndTiltHelper.GetPositionFromWord(fallIndex);

                    result = raisePosition.GetMovementAndTiltingAsText() + " : " + steadyIndex.ToString() + " : " + fallPosition.GetMovementAndTiltingAsText();
                    break;
                case ActivityType.Restroom:
                    // Restroom and Ready show a single localized label and ignore all three
                    // numeric arguments.
                    result = UILabels.On.Localize();
                    break;
                case ActivityType.Ready:
                    result = UILabels.Ready.Localize();
                    break;
                case ActivityType.ManualService:
                    // Only raise and fall are shown; for example, 3 and 1 give "3 : 1", and the
                    // steady argument is dropped.
                    result = raiseIndex.ToString() + " : " + fallIndex.ToString();
                    break;
                case ActivityType.Washer:
                    result = raiseIndex.ToString() + " : " + fallIndex.ToString();
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Converts a month number to its localized name. Only 1 to 12 match a case, so 0,
        /// negatives and values like 13 all return "-".
        /// </summary>
        private string GetMonthString(int monthIndex)
        {
            var result = "-";

            switch (monthIndex)
            {
                case 1:
                    result = ModelLabels.January.Localize();
                    break;
                case 2:
                    result = ModelLabels.February.Localize();
                    break;
                case 3:
                    result = ModelLabels.March.Localize();
                    break;
                case 4:
                    result = ModelLabels.April.Localize();
                    break;
                case 5:
                    result = ModelLabels.May.Localize();
                    break;
                case 6:
                    result = ModelLabels.June.Localize();
                    break;
                case 7:
                    result = ModelLabels.July.Localize();
                    break;
                case 8:
                    result = ModelLabels.August.Localize();
                    break;
                case 9:
                    result = ModelLabels.September.Localize();
                    break;
                case 10:
                    result = ModelLabels.October.Localize();
                    break;
                case 11:
                    result = ModelLabels.November.Localize();
                    break;
                case 12:
                    result = ModelLabels.December.Localize();
                    break;
                default:
                    break;
            }

            return result;
        }

        #endregion Private Methods
    }
}
