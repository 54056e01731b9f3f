/*
 * Holds one controller clock reading as separate date and time fields, along with its UTC and DST
 * offsets and its Olson zone name. Update writes all of these together and derives CurrentTime
 * from the date and time parts.
 */
using System;

namespace FENTATIA.IO
{
    /// <summary>
    /// The controller's date, time and time zone, as read by Controller_GetHour and written by
    /// Controller_SetHour.
    /// </summary>
    [Serializable]
    public class DateTimeControllerInfo
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
        public int Seconds { get; set; }
        public int UtcOffset { get; set; }
        public int DSTOffset { get; set; }
        public string OlsonTimeZone { get; set; }
        public DateTime CurrentTime { get; set; }
        public TimeZoneInfo CurrentTimeZoneInfo { get; set; }

        /// <summary>
        /// Sets only the three date fields. Hours, Minutes, Seconds and CurrentTime keep their old
        /// values, so afterwards CurrentTime may disagree with Year, Month and Day.
        /// </summary>
        public void GenerateNewDate(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
        }

        public void Update(int year, int month, int day, int hours, int minutes, int seconds, int utcOffset, int dstOffset, string olsonTimeZone)
        {
            GenerateNewDate(year, month, day);
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
            UtcOffset = utcOffset;
            DSTOffset = dstOffset;
            OlsonTimeZone = olsonTimeZone;
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible value
            // such as month 13 or 30 February, and by then the fields above are already set. The
            // result has DateTimeKind.Unspecified with neither offset applied, and
            // CurrentTimeZoneInfo stays as it was.
            CurrentTime = new DateTime(year, month, day, hours, minutes, seconds);
        }
    }
}
