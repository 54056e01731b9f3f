/*
 * Converts a valued calendar function item into a low-priority calendar object and appends it to
 * the shared Configuration. Each calendar activity becomes a serialized activity with a
 * day-of-year date range, a start time in seconds, a duration and weekly recurrence days. It then
 * passes through the OnManageCalendarActivity hook before its activity type is set.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        protected virtual void Manage_CalendarLowPriority(FunctionItemValuedCalendarV2 functionItemValuedCalendar, List<int> mediumPriorityCalendarIDs, string debugName, bool isEnabledOnlyCommandActivity = false)
        {
            FCCalendar fCCalendar = new FCCalendar(functionItemValuedCalendar.UId);
            FCPropertyCalendar fCPropertyCalendar = new FCPropertyCalendar();
            // The calendar type depends on an exact, case-sensitive match of the owner function's
            // part number.
            if (functionItemValuedCalendar.OwnerFunction.PartNumber.Equals("FN__Rollerblind001"))
            {
                fCPropertyCalendar.CalendarType = 6;
            }
            else
            {
                fCPropertyCalendar.CalendarType = 2;
            }
            fCCalendar.DebugName = functionItemValuedCalendar.GetDebugName();
            fCCalendar.ObjectFamily = FunctionConfigurationTagsContent.calendar_input;
            fCCalendar.PartNumber = fCCalendar.PartNumberDisplay = "Calendar_Low_Priority";
            fCCalendar.FCProperties = fCPropertyCalendar;
            foreach (OptionCalendarActivityV2 activity in functionItemValuedCalendar.Activities)
            {
                FCCalendarActivity fCCalendarActivity = new FCCalendarActivity();
                fCCalendarActivity.DisplayName = activity.ActivityName;
                fCCalendarActivity.AcitivityId = activity.Id;
                // The leap year 2000 lets a 29 February date resolve, so day numbers follow a leap
                // year; for example, 1 March becomes 61. A month or day outside the valid range
                // throws.
                fCCalendarActivity.BeginDate = new DateTime(2000, activity.StartMonth, activity.StartDay).DayOfYear;
                fCCalendarActivity.EndDate = new DateTime(2000, activity.EndMonth, activity.EndDay).DayOfYear;
                // Seconds since midnight from hours and minutes only, so seconds are dropped; for
                // example, 07:30 gives 27000.
                fCCalendarActivity.StartTime = Convert.ToInt32(activity.StartTime.Hours * 3600 + activity.StartTime.Minutes * 60);
                fCCalendarActivity.Duration = GetActivityDuration(activity.StartTime, activity.EndTime);
                FCRecursionInfo fCRecursionInfo = new FCRecursionInfo();
                fCRecursionInfo.RecursionType = RECURRENCYWEEK;
                string weekDays = GetWeekDays(activity.WeekDaysNum);
                fCRecursionInfo.FixedWeekDays = SerializationSupport.CreateStringRecurrenceWeekDaysForCalendar(weekDays, false, false);
                fCCalendarActivity.FCRecInfos = fCRecursionInfo;
                OnManageCalendarActivity(activity, fCCalendarActivity);
                // This assignment runs after the hook, so any activity type a subclass sets there
                // is overwritten.
                fCCalendarActivity.ActivityType = FunctionConfigurationTagsContent.mixed;
                if (isEnabledOnlyCommandActivity)
                {
                    fCCalendarActivity.ActivityType = FunctionConfigurationTagsContent.command;
                }
                fCCalendar.Add(fCCalendarActivity);
            }
            // The calendar is appended only after all its activities are added.
            Configuration.Add(fCCalendar);
        }
    }
}
