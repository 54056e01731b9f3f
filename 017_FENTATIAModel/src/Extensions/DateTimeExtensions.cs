using System;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// This class extends DateTime C# standard class with additional methods
    /// </summary>
    public static class DateTimeExtensions
    {       

        /// <summary>
        /// Set the current day with hour at the initial time 00:00:00
        /// ex. current 2015/08/19 12.34.45 --> new 2015/08/19 00.00.00
        /// </summary>
        /// <param name="toConvert">DateTime to convert</param>
        /// <returns>DateTime converted</returns>
        public static DateTime ToDayBegin(this DateTime toConvert)
        {
            // Kind is not carried over, so the result is Unspecified even when the input was Utc
            // or Local.
            return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 0, 0, 0);
        }

        /// <summary>
        /// Set the current day with hour at the final time 23:59:59
        /// ex. current 2015/08/19 12.34.45 --> new 2015/08/19 23.59.59
        /// </summary>
        /// <param name="toConvert">DateTime to convert</param>
        /// <returns>DateTime converted</returns>   
        public static DateTime ToDayEnd(this DateTime toConvert)
        {
            // The end is 23:59:59 with zero milliseconds, so a time such as 23:59:59.500 falls
            // after it in range checks.
            return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 23, 59, 59);
        }

        /// <summary>
        /// Set the current day with hour, minutes at the initial time ex.seconds 00
        /// ex. current 2015/08/19 12.34.45 --> new 2015/08/19 12.34.00
        /// </summary>
        /// <param name="toConvert">DateTime to convert</param>
        /// <returns>DateTime converted</returns>   
        public static DateTime ToMinutesBegin(this DateTime toConvert)
        {
            // Kind is dropped here as well, so the result is Unspecified.
            return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, toConvert.Hour, toConvert.Minute, 0,0);
        }

        /// <summary>
        /// Set the current day with hour, minutes at the final time ex.seconds 59
        /// ex. current 2015/08/19 12.34.45 --> new 2015/08/19 12.34.59
        /// </summary>
        /// <param name="toConvert">DateTime to convert</param>
        /// <returns>DateTime converted</returns>   
        public static DateTime ToMinutesEnd(this DateTime toConvert)
        {
            return new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, toConvert.Hour, toConvert.Minute, 59,0);
        }


        /// <summary>
        /// Conver date to Epoch (number of seconds from 01/01/1970 absolute)
        /// Epoch is dimensioned in seconds
        /// </summary>
        /// <param name="dateTimeToConvert">Time to convert in Local DateTime</param>
        /// <returns>Epoch time</returns>
        public static Int32 ToEpochUTC(this DateTime dateTimeToConvert)
        {            
            // An Unspecified Kind is treated as local time by ToUniversalTime, so the result
            // depends on the machine's time zone.
            var utcTime = dateTimeToConvert.ToUniversalTime();
            TimeSpan t = (utcTime - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));           
            // The cast truncates fractional seconds toward zero, and dates after 2038-01-19
            // 03:14:07 UTC go beyond Int32.
            return (Int32)t.TotalSeconds;
        }


        /// <summary>
        /// Conver Epoch time (number of seconds from 01/01/1970 absolute) to universal Datetime
        /// Epoch is dimensioned in seconds
        /// </summary>
        /// <param name="epoch">Time to convert, in seconds passed from 01/01/1970</param>
        /// <returns>Datetime</returns>
        public static DateTime GetDateTime(this Int32 epoch)
        {
            var date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The result has Kind Utc; call ToLocalTime if a local value is needed, e.g. 86400
            // gives 1970-01-02 00:00:00 UTC.
            return date.AddSeconds(epoch);
        }

      
        
    }   
}
