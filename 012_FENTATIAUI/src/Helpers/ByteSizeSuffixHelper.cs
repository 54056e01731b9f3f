using System;

namespace FENTATIA.UI.Helpers
{
    public static class ByteSizeSuffixHelper
    {
        /// <summary>
        /// Uses 1024-based units. For example, 1536 with one decimal place gives "1.5 kB". A
        /// negative decimalPlaces is rejected.
        /// </summary>
        public static string SizeSuffix(ulong value, int decimalPlaces = 1)
        {
            if (decimalPlaces < 0) { throw new ArgumentOutOfRangeException("decimalPlaces"); }
            // Zero is handled here because Math.Log(0, 1024) is negative infinity.
            if (value == 0) { return string.Format("{0:n" + decimalPlaces + "} bytes", 0); }

            // mag is 0 for bytes, 1 for KB, 2, for MB, etc.
            int mag = (int)Math.Log(value, 1024);

            // 1L << (mag * 10) == 2 ^ (10 * mag) 
            // [i.e. the number of bytes in the unit corresponding to mag]
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            // make adjustment when the value is large enough that
            // it would round up to 1000 or more
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000)
            {
                // For example, 1,024,000 bytes rounds to 1000.0 kB, so it moves up to 0.977 MB,
                // which is shown as "1.0 MB".
                mag += 1;
                adjustedSize /= 1024;
            }

            return string.Format("{0:n" + decimalPlaces + "} {1}", adjustedSize, SizeSuffixes[mag]);
        }

        static readonly string[] SizeSuffixes = { "bytes", "kB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
    }
}
