/*
 * Describes a calendar recurrence rule with weekly and monthly variants, kept as tagged strings
 * and nullable integers. Unlike most classes here, it derives from FCProperty rather than
 * FCSerializableBase.
 */
using System;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCRecursionInfo : FCProperty
    {
        [SerializationTag(FunctionConfigurationTags.recursion_type)]
        public String RecursionType { get; set; }

        /// <summary>
        /// Weekday and month-day selections are stored as plain strings. Their format is therefore
        /// set by whoever writes and reads them, and nothing here checks it.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.fixed_week_days)]
        public String FixedWeekDays { get; set; }

        [SerializationTag(FunctionConfigurationTags.recur_start_week)]
        public int? RecurStartWeek { get; set; }

        [SerializationTag(FunctionConfigurationTags.recur_every_n_weeks)]
        public int? RecurEveryNWeeks { get; set; }

        [SerializationTag(FunctionConfigurationTags.fixed_month_days)]
        public String FixedMonthDays { get; set; }

        [SerializationTag(FunctionConfigurationTags.ordinal_month_days)]
        public String OrdinalMonthDays { get; set; }

        [SerializationTag(FunctionConfigurationTags.ordinal_relationship)]
        public String OrdinalRelationship { get; set; }

        /// <summary>
        /// This start and interval pair for the monthly pattern mirrors the weekly pair above.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.recur_start_month)]
        public int? RecurStartMonth { get; set; }

        [SerializationTag(FunctionConfigurationTags.recur_every_n_months)]
        public int? RecurEveryNMonths { get; set; }


    }
}
