/*
 * Formats doubles with the invariant culture, so the decimal separator does not depend on the
 * user's locale. A null nullable double becomes an empty string. ContainsInvariant is a substring
 * test using the comparison the caller passes.
 */
using System.Globalization;

namespace FENTATIA.Model.Extensions
{
    public static class InvariantCultureExtensions
    {
        public static string ToStringInvariant(this double? toConvert)
        {
            if (toConvert == null)
            {
                return string.Empty;
            }
            return toConvert.Value.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStringInvariant(this double toConvert)
        {
            return toConvert.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether text holds value, compared as comparison says (the time-zone search ignores case).
        /// </summary>
        public static bool ContainsInvariant(this string text, string value, System.StringComparison comparison)
        {
            return text.IndexOf(value, comparison) >= 0;
        }
    }
}
