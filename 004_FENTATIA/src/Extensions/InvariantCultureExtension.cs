/*
 * Formats numbers and dates with the invariant culture and parses doubles with it, so the text is
 * the same whatever the machine's regional settings.
 */
using System;
using System.Globalization;

namespace FENTATIA.Extensions
{
    public static class InvariantCultureExtension
    {
        public static string ToStringInvariantCulture(this decimal data)
        {
            return data.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariantCulture(this Int32 data)
        {
            return data.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariantCulture(this double data, string zeros = "0.000")
        {
            // The default pattern rounds to three decimals: 1.23456 gives "1.235", and 2 gives
            // "2.000".
            return data.ToString(zeros, CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariantCulture(this DateTime data)
        {
            // Uses the invariant culture's general date and time format.
            return data.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariantCulture(this Byte data)
        {
            return data.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariantCulture(this long data)
        {
            return data.ToString(CultureInfo.InvariantCulture);
        }

        public static double ToDoubleInvariantCulture(this string data)
        {
            // A dot is always the decimal separator, so "1.5" gives 1.5, and a null string gives
            // 0.
            return Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }
    }
}
