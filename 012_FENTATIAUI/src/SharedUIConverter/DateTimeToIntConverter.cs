/*
 * Converts a count of seconds into today's date with that time of day, and turns a date back into
 * seconds since midnight. Only the time part carries data in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENTATIA.UI.SharedUIConverter
{
    public class DateTimeToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                int ttlsec;
                // An empty string or "True" is read as zero seconds.
                if (value.ToString() == "" || value.ToString() == "True")
                {
                    ttlsec = 0;
                }
                else
                {
                    // Negative counts are clamped to zero. Non-numeric text makes ToInt32 throw.
                    ttlsec = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    if (ttlsec < 0)
                        ttlsec = 0;
                }

                // Only Hours, Minutes and Seconds are used, so whole days are dropped. For
                // example, 3725 becomes 01:02:05 today, and 90000 (25 h) becomes 01:00:00.
                var ts = new TimeSpan(0, 0, 0, ttlsec);
                return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ts.Hours, ts.Minutes,
                    ts.Seconds);
            }

            // A null value yields default(DateTime), which is DateTime.MinValue.
            return new DateTime();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int iSec;
            if (value != null)
            {
                try
                {
                    var dt = System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    // The date part is ignored. For example, 01:02:05 gives 3600 + 120 + 5 = 3725.
                    iSec = dt.Hour * 3600 + dt.Minute * 60 + dt.Second;
                }
                catch
                {
                    // A value that cannot be read as a date gives 0 instead of an exception.
                    iSec = 0;
                }
            }
            else
            {
                return 0;
            }

            return iSec;
        }
    }
}
