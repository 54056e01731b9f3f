/*
 * Reads the text of a named child element as a typed value. A missing parent or child gives 0, an
 * empty string or null, depending on the getter. An empty child gives 0 in the numeric getters,
 * zero in GetDecimalOrNullable and null in GetIntOrNullable.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace FENTATIA.DataAccess.PlantDbManager.Extensions
{
    public static class XElementExtensions
    {
        public static int GetIntOrDefault(this XElement element, string name)
        {
            // Element(name) returns only the first child with that name and no namespace, so later
            // duplicates and namespaced children are not seen.
            if (element == null || element.Element(name) is null)
            {
                return 0;
            }

            // int.Parse uses the current culture; non-numeric or out-of-range text throws, and
            // whitespace-only text is not empty, so it reaches the parse and throws too.
            return !string.IsNullOrEmpty(element.Element(name).Value) ? int.Parse(element.Element(name).Value) : 0;
        }

        public static long GetLongOrDefault(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return 0;
            }

            return !string.IsNullOrEmpty(element.Element(name).Value) ? long.Parse(element.Element(name).Value) : 0;
        }

        public static string GetStringOrDefault(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return string.Empty;
            }

            return element.Element(name).Value;
        }

        public static float GetFloatOrDefault(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return 0;
            }

            // Parses with the invariant culture, so "1.5" reads as 1.5 whatever the machine's
            // locale.
            return !string.IsNullOrEmpty(element.Element(name).Value) ? Convert.ToSingle(element.Element(name).Value, CultureInfo.InvariantCulture) : 0;
        }

        public static decimal GetDecimalOrDefault(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return 0;
            }

            return !string.IsNullOrEmpty(element.Element(name).Value) ? Convert.ToDecimal(element.Element(name).Value, CultureInfo.InvariantCulture) : 0;
        }

        public static decimal?  GetDecimalOrNullable(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return null;
            }

            // Only a missing child gives null; a child that is present but empty gives zero.
            return !string.IsNullOrEmpty(element.Element(name).Value) ? Convert.ToDecimal(element.Element(name).Value, CultureInfo.InvariantCulture) : decimal.Zero;
        }

        /// <summary>
        /// Returns default(int?) (null) when the element is missing or empty
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int? GetIntOrNullable(this XElement element, string name)
        {
            if (element == null || element.Element(name) is null)
            {
                return null;
            }

            // Convert.ToInt32 parses with the current culture and throws on non-numeric text; an
            // empty child gives null here, where GetIntOrDefault gives 0.
            return !string.IsNullOrEmpty(element.Element(name).Value) ? Convert.ToInt32(element.Element(name).Value) : null;
        }
    }
}
