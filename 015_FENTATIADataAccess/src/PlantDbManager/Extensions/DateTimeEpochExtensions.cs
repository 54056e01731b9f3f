using System;

namespace FENTATIA.DataAccess.PlantDbManager.Extensions
{
    /// <summary>
    /// Converts DateTime values to Unix-epoch counts in tenths of a second.
    /// </summary>
    public static class DateTimeEpochExtensions
    {
        /// <summary>
        /// Returns the given time in decis after epoch
        /// 1 decis is 1/10th of a second
        /// </summary>
        /// <param name="dateTime"></param> 
        /// <returns></returns>
        public static long GetEpochDecis(this DateTime dateTime)
        {
            /* Divide milliseconds by 100 so we get the time in decis (15500 ms/100 = 155 ds)*/
            return new DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeMilliseconds() / 100;
        }
    }
}
