using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Extensions
{
    public static class DateTimeEpochExtensions
    {
        /// <summary>
        /// Unix time in tenths of a second. For example, 12,345 ms gives 123, with the remainder
        /// truncated.
        /// </summary>
        public static long GetEpochDecis(this DateTime dateTime)
        {
            var foo = dateTime;
            var dt = foo.ToUniversalTime();
            var bar = new DateTimeOffset(dt);
            long unixTime = bar.ToUnixTimeMilliseconds()/100;
            return unixTime;
        }
    }
}
