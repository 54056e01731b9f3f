/*
 * Turns a scheduler function's options into one serialized calendar and adds it to the shared
 * configuration. The constructor stores the sequence buffer and immediately runs Manage_Me, so the
 * calendar is built and registered when the object is created. Manage_Me fills the calendar header
 * and chooses a calendar type from the OnlyForRoller and LevelCalendar flags. It then converts
 * each activity's dates to day-of-year, its start time to seconds and its weekdays to a recurrence
 * string. OnManageCalendarActivity adds values that depend on the same flags before each activity
 * is appended.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    using System.Globalization;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    ///  Classe che gestisce la serializzazione della funzione
    /// </summary>
    internal class FCScheduler001 : FCPredefinedBaseFunction<FnScheduler001>
    {
        #region Properties

        /// <summary>
        /// Gets or sets l'oggetto che utilizzo per gestire i sequence usati dal driver
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer { get; set; }

        #endregion;

        #region Methods

        /// <summary>
        /// Inizializzo la funzione
        /// </summary>
        /// <param name="fnLight">applicazione</param>
        /// <param name="config">Configurazione</param>
        /// <param name="autoBuffer">buffer automatico</param>
        /// <param name="_sequenceUsedBuffer">Sequenze usate</param>
        public FCScheduler001(FnScheduler001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnLight, config, autoBuffer)
        {
            SequenceUsedBuffer = _sequenceUsedBuffer;
            // Building happens here rather than on a later call, so creating the object is enough
            // to add the calendar to Configuration.
            Manage_Me();
        }

        /// <summary>
        /// Gestice un calendario di attivita (attributi dipendenti)
        /// </summary>
        /// <param name="optionActivity">Attivita da memorizzare</param>
        /// <param name="serializedActivity">Gestione del singolo calendario</param>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
            // OnlyForRoller is checked first and takes precedence over LevelCalendar, matching the
            // order used to pick CalendarType in Manage_Me.
            if (CurrentFunction.Scheduler.OnlyForRoller.CurrentValue)
            {
                serializedActivity.BeginValue = System.Convert.ToInt32(optionActivity.Raise.CurrentValue);
                serializedActivity.EndValue = System.Convert.ToInt32(optionActivity.Fall.CurrentValue);

                // ThroughDisable is set only when Steady is positive; otherwise it keeps whatever
                // value the activity already had.
                if (optionActivity.Steady.CurrentValue > 0)
                {
                    serializedActivity.ThroughDisable = 1;
                }
            }
            else
            {
                if (CurrentFunction.Scheduler.LevelCalendar.CurrentValue)
                {
                    // A level calendar carries only the steady value; BeginValue, EndValue and
                    // ThroughDisable are left untouched.
                    serializedActivity.ThroughValue = (int)optionActivity.Steady.CurrentValue;
                }
                else
                {
                    // Zero and positive values are handled separately; a negative Raise, Fall or
                    // Steady matches neither test and leaves the matching field as it was.
                    if (optionActivity.Raise.CurrentValue == 0)
                    {
                        serializedActivity.BeginValue = 0;
                    }

                    if (optionActivity.Raise.CurrentValue > 0)
                    {
                        serializedActivity.BeginValue = (int)optionActivity.Raise.CurrentValue;
                    }

                    if (optionActivity.Fall.CurrentValue == 0)
                    {
                        serializedActivity.EndValue = 0;
                    }

                    if (optionActivity.Fall.CurrentValue > 0)
                    {
                        serializedActivity.EndValue = (int)optionActivity.Fall.CurrentValue;
                    }

                    if (optionActivity.Steady.CurrentValue == 0)
                    {
                        serializedActivity.ThroughDisable = 0;
                    }

                    if (optionActivity.Steady.CurrentValue > 0)
                    {
                        serializedActivity.ThroughDisable = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Gestisce la creazione della funzione
        /// </summary>
        protected override void Manage_Me()
        {
            // Calendario
            var calendar = new FCCalendar(CurrentFunction.RawFunction.UId);
            calendar.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);

            // Proprieta'
            var calendarProperty = new FCPropertyCalendar();

            calendar.DebugName = CurrentFunction.RawFunction.GetDebugName();
            calendar.ObjectFamily = FunctionConfigurationTagsContent.calendar_input;
            calendar.DisplayName = CurrentFunction.RawFunction.Name;
            // Expects at least one inbound signal, and only the first one decides the
            // relationship.
            calendar.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[Common.SignalDirections.IN][0]);
            calendar.SystemName = string.Empty;
            calendar.PartNumber = calendar.PartNumberDisplay = "FN__SCHEDULER002";

            // Proprieta fisse
            calendarProperty.AutomationSignal = true;

            // Proprieta che cambiano a seconda del tipo di funzione
            if (CurrentFunction.Scheduler.OnlyForRoller.CurrentValue)
            {
                // Solo per i Roller
                calendarProperty.CalendarType = 6;
            }
            else
            {
                // Together with the roller check, this gives three cases: roller 6, level 1,
                // otherwise 2.
                if (CurrentFunction.Scheduler.LevelCalendar.CurrentValue)
                {
                    // Solo comandi
                    calendarProperty.CalendarType = 1;
                }
                else
                {
                    calendarProperty.CalendarType = 2;
                }
            }

            // DefaultCommandValue is set only for level calendars; other calendars keep its
            // default.
            if (CurrentFunction.Scheduler.LevelCalendar.CurrentValue)
            {
                calendar.DefaultCommandValue = 0;
            }

            calendar.FCProperties = calendarProperty;

            foreach (OptionCalendarActivityV2 activity in CurrentFunction.Scheduler.Activities)
            {
                var serializedActivity = new FCCalendarActivity();

                serializedActivity.AcitivityId = activity.Id;
                serializedActivity.DisplayName = activity.ActivityName;

                // The year 2000 is a leap year, so 29 February is accepted and later dates shift
                // by one, e.g. 1 March gives DayOfYear 61. An invalid month or day makes the
                // DateTime constructor throw.
                var activityDate = new System.DateTime(2000, activity.StartMonth, activity.StartDay);
                serializedActivity.BeginDate = activityDate.DayOfYear;

                var activityEndDate = new System.DateTime(2000, activity.EndMonth, activity.EndDay);
                serializedActivity.EndDate = activityEndDate.DayOfYear;

                // Seconds since midnight, with seconds in the time ignored: 07:30 gives 7*3600 +
                // 30*60 = 27000.
                serializedActivity.StartTime = System.Convert.ToInt32(activity.StartTime.Hours * 3600 + activity.StartTime.Minutes * 60);
                // The duration comes from both the start and end times rather than from StartTime
                // alone.
                serializedActivity.Duration = this.GetActivityDuration(activity.StartTime, activity.EndTime);

                // Giorni della settimana
                var recurrence = new FCRecursionInfo();
                recurrence.RecursionType = RECURRENCYWEEK;
                // WeekDaysNum is first turned into the selected days, then formatted as the fixed
                // weekday string for the weekly recurrence.
                var weekDaysSelected = GetWeekDays(activity.WeekDaysNum);
                recurrence.FixedWeekDays = SerializationSupport.CreateStringRecurrenceWeekDaysForCalendar(weekDaysSelected, false, false);

                serializedActivity.FCRecInfos = recurrence;

                // Runs after the common fields are filled, so it only adds the flag-dependent
                // values and does not overwrite dates, time or recurrence.
                this.OnManageCalendarActivity(activity, serializedActivity);

                // The activity type follows LevelCalendar only, so roller calendars whose
                // LevelCalendar flag is off get the mixed type.
                if (CurrentFunction.Scheduler.LevelCalendar.CurrentValue)
                {
                    serializedActivity.ActivityType = FunctionConfigurationTagsContent.command;
                }
                else
                {
                    serializedActivity.ActivityType = FunctionConfigurationTagsContent.mixed;
                }

                // Activities are added in the order the scheduler lists them.
                calendar.Add(serializedActivity);
            }

            // Aggiungo alla lista delle funzioni
            Configuration.Add(calendar);
        }

        #endregion;
    }
}
