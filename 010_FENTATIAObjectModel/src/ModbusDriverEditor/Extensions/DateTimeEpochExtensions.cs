/*
 * Converts between Unix epoch seconds and local DateTime values, and formats a driver's stored
 * epoch date.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Extensions
{
    public static class DateTimeEpochExtensions
    {
        public static DateTime EpochToLocalTime(Int32 timestamp)
        {
            DateTimeOffset dt = DateTimeOffset.FromUnixTimeSeconds(timestamp);
            // FromUnixTimeSeconds gives offset zero, so dt.DateTime is the UTC time. Its Kind is
            // Unspecified, which ToLocalTime treats as UTC.
            return dt.DateTime.ToLocalTime();
        }

        public static long LocalTimeToEpoch(this DateTime dateTime)
        {
            // A Local or Unspecified input is read as local time. A Utc input is read as UTC.
            DateTimeOffset dto = new DateTimeOffset(dateTime);
            return dto.ToUnixTimeSeconds();
        }

        public static string DriverDateFormatGet(this DriverItem driver, string format = "dd-MM-yyyy HH:mm:ss")
        {
            // A zero date means no date is set, so the caller gets an empty string instead of the
            // local time of the epoch start.
            if (driver.DriverDate == 0) return string.Empty;

            return DateTimeEpochExtensions.EpochToLocalTime(driver.DriverDate).ToString(format);            
        }


    }
}
