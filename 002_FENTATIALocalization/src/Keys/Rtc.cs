/*
 * Declares the localization keys for the Rtc view as read-only static Key fields. Nested static
 * classes group them into activity columns, recurrence labels, row commands, weekday names, month
 * names and day-of-month numbers. Each field is built from a string literal through an implicit
 * conversion to Key, and callers name a key by its path, such as Rtc.Mon.March. The Day, Mon and
 * Num classes hold fixed sets of seven, twelve and thirty-one fields.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

#pragma warning disable CS1591

/// <summary>
/// Localization keys for RTC.
/// </summary>
public static class Rtc
{
    /// <summary>
    /// Activities strings.
    /// </summary>
    public static class Activity
    {
        /// <summary>
        /// Activity and Recurrence share the field names DayTime, Days, Months and WeekDays with
        /// equal literals. Which group a key belongs to is known only from the class it is
        /// referenced through.
        /// </summary>
        public static readonly Key Enable = "Enable";
        public static readonly Key DayTime = "DayTime";
        public static readonly Key Days = "Days";
        public static readonly Key Months = "Months";
        public static readonly Key WeekDays = "WeekDays";
        public static readonly Key Level = "Level";
        public static readonly Key Action = "Action";
        public static readonly Key Description = "Description";
        public static readonly Key Output = "Output";
    }

    /// <summary>
    /// Activities Recurrence strings.
    /// </summary>
    public static class Recurrence
    {
        public static readonly Key Title = "Title";
        public static readonly Key Enable = "DayTime";
        public static readonly Key DayTime = "DayTime";
        public static readonly Key Days = "Days";
        public static readonly Key Months = "Months";
        public static readonly Key WeekDays = "WeekDays";
        /// <summary>
        /// Days, Months and WeekDays each have a plain key, a Null variant and an All variant,
        /// giving three separate labels for each of the three selections.
        /// </summary>
        public static readonly Key NullDays = "NullDays";
        public static readonly Key NullMonths = "NullMonths";
        public static readonly Key NullWeekDays = "NullWeekDays";
        public static readonly Key AllDays = "AllDays";
        public static readonly Key AllMonths = "AllMonths";
        public static readonly Key AllWeekDays = "AllWeekDays";
    }

    /// <summary>
    /// Commands.
    /// </summary>
    public static class Cmd
    {
        /// <summary>
        /// Paste has three variants (PasteAll, PasteDayTime and PasteAction), one key each, and
        /// delete has two, DeleteSelected and DeleteRow.
        /// </summary>
        public static readonly Key Add = "Add";
        public static readonly Key MarkRow = "MarkRow";
        public static readonly Key RemoveMark = "RemoveMark";
        public static readonly Key Replicate = "Replicate";
        public static readonly Key PasteAll = "PasteAll";
        public static readonly Key PasteDayTime = "PasteDayTime";
        public static readonly Key PasteAction = "PasteAction";
        public static readonly Key DeleteSelected = "DeleteSelected";
        public static readonly Key DeleteRow = "DeleteRow";
    }

    /// <summary>
    /// Day.
    /// </summary>
    public static class Day
    {
        /// <summary>
        /// Fields are listed Sunday first, matching System.DayOfWeek numbering where Sunday is 0
        /// and Saturday is 6. The order only matters if code walks the fields, since each one is
        /// otherwise reached by name.
        /// </summary>
        public static readonly Key Sunday = "Sunday";
        public static readonly Key Monday = "Monday";
        public static readonly Key Tuesday = "Tuesday";
        public static readonly Key Wednesday = "Wednesday";
        public static readonly Key Thursday = "Thursday";
        public static readonly Key Friday = "Friday";
        public static readonly Key Saturday = "Saturday";
    }

    /// <summary>
    /// Month.
    /// </summary>
    public static class Mon
    {
        /// <summary>
        /// Months run January to December. With 1-based numbers as in DateTime.Month, month 3
        /// corresponds to Mon.March.
        /// </summary>
        public static readonly Key January = "January";
        public static readonly Key February = "February";
        public static readonly Key March = "March";
        public static readonly Key April = "April";
        public static readonly Key May = "May";
        public static readonly Key June = "June";
        public static readonly Key July = "July";
        public static readonly Key August = "August";
        public static readonly Key September = "September";
        public static readonly Key October = "October";
        public static readonly Key November = "November";
        public static readonly Key December = "December";
    }

    /// <summary>
    /// Number.
    /// </summary>
    public static class Num
    {
        /// <summary>
        /// Day numbers are zero-padded to two digits in both names and literals, so day 5 is Day05
        /// and day 31 is Day31. Code building a key text from a number must pad it the same way,
        /// turning 5 into "05".
        /// </summary>
        public static readonly Key Day01 = "Day01";
        public static readonly Key Day02 = "Day02";
        public static readonly Key Day03 = "Day03";
        public static readonly Key Day04 = "Day04";
        public static readonly Key Day05 = "Day05";
        public static readonly Key Day06 = "Day06";
        public static readonly Key Day07 = "Day07";
        public static readonly Key Day08 = "Day08";
        public static readonly Key Day09 = "Day09";
        public static readonly Key Day10 = "Day10";
        public static readonly Key Day11 = "Day11";
        public static readonly Key Day12 = "Day12";
        public static readonly Key Day13 = "Day13";
        public static readonly Key Day14 = "Day14";
        public static readonly Key Day15 = "Day15";
        public static readonly Key Day16 = "Day16";
        public static readonly Key Day17 = "Day17";
        public static readonly Key Day18 = "Day18";
        public static readonly Key Day19 = "Day19";
        public static readonly Key Day20 = "Day20";
        public static readonly Key Day21 = "Day21";
        public static readonly Key Day22 = "Day22";
        public static readonly Key Day23 = "Day23";
        public static readonly Key Day24 = "Day24";
        public static readonly Key Day25 = "Day25";
        public static readonly Key Day26 = "Day26";
        public static readonly Key Day27 = "Day27";
        public static readonly Key Day28 = "Day28";
        public static readonly Key Day29 = "Day29";
        public static readonly Key Day30 = "Day30";
        /// <summary>
        /// Day31 is the last field and there is no Day00. No month-length check exists here, so
        /// Day29 to Day31 exist as keys whether or not a given month has those days.
        /// </summary>
        public static readonly Key Day31 = "Day31";
    }
}
#pragma warning restore CS1591
