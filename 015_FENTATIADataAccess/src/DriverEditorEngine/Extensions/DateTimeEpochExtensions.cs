/*
 * Converts a DateTime to Unix time in tenths of a second, truncating: 1,234 ms after the epoch
 * gives 12.
 */
using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Extensions
{
    public static class DateTimeEpochExtensions
    {
        public static long GetEpochDecis(this DateTime dateTime)
        {
            var localTime = dateTime;
            var dt = localTime.ToUniversalTime();
            var offset = new DateTimeOffset(dt);
            long unixTime = offset.ToUnixTimeMilliseconds()/100;
            return unixTime;
        }
    }
}
