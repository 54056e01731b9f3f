/*
 * Reads typed values from a named child element and returns a default when the parent or child is
 * missing. Empty text also gives a default in most methods. Non-empty text that does not parse
 * throws from the Parse-based methods and from GetBoolOrDefault. GetIntOrDefault and
 * GetStringOrDefault never throw.
 */
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Xml.Linq;

namespace FENTATIA.DataAccess.DriverEditorEngine.Extensions
{
    public static class XElementExtensions
    {
        public static bool GetBoolOrDefault(this XElement element, string name)
        {
            if (element is not null
                && element.Element(name) is not null)
            {
                // Empty text is false. Otherwise the explicit bool conversion follows XML rules:
                // it accepts true, false, 1 or 0 and throws FormatException for other text.
                if (element.Element(name).Value == string.Empty)
                    return false;
                else
                    return (bool)element.Element(name);
            }
            else
                return false;
        }

        /// <returns>integer value or zero(0) if the element don't exists or not possibled to parse</returns>
        public static int GetIntOrDefault(this XElement element, string name)
        {
            string content = element
                ?.Element(name)
                ?.Value;
            // A missing parent, a missing child, empty text and whitespace-only text all give 0.
            if (string.IsNullOrWhiteSpace(content))
                return 0;

            content = content.Trim();
            // Decimal is tried first, so 10 reads as ten, not sixteen. Text that is not decimal,
            // such as 1A, is then read as hex and gives 26. A 0x prefix fails both parses and
            // gives 0.
            if (int.TryParse(content, out int number))
                return number; // decimal value

            // Tenta ler como hex só se não for decimal
            if (int.TryParse(
                content,
                NumberStyles.HexNumber,
                CultureInfo.InvariantCulture,
                out int hexNumber))
                return hexNumber;

            return 0;
        }

        public static long GetLongOrDefault(this XElement element, string name)
        {
            if (element is not null && element.Element(name) is not null)
            {
                // long.Parse uses the current culture and throws for text that is not a whole
                // number.
                if (element.Element(name).Value == string.Empty)
                    return 0;
                else
                    return long.Parse(element.Element(name).Value);
            }
            else
                return 0;
        }

        public static string GetStringOrDefault(this XElement element, string name)
        {
            if (element is not null
                && element.Element(name) is not null)
            {
                return element.Element(name).Value;
            }
            else
                return string.Empty;
        }

        public static float GetFloatOrDefault(this XElement element, string name)
        {
            if (element is not null && element.Element(name) is not null)
            {
                // Parsed in the invariant culture, so the decimal separator must be a dot whatever
                // the machine's culture.
                if (element.Element(name).Value == string.Empty)
                    return 0;
                else
                    return float.Parse(element.Element(name).Value, CultureInfo.InvariantCulture);
            }
            else
                return 0;
        }

        public static decimal GetDecimalOrDefault(this XElement element, string name)
        {
            if (element is not null && element.Element(name) is not null)
            {
                if (element.Element(name).Value == string.Empty)
                    return decimal.Zero;
                else
                    return decimal.Parse(element.Element(name).Value, CultureInfo.InvariantCulture);
            }
            else
                return decimal.Zero;
        }

        public static decimal? GetDecimalOrNullable(this XElement element, string name)
        {
            if (element is not null && element.Element(name) is not null)
            {
                // Empty text gives zero here while a missing element gives null, so null means
                // only that the element is absent.
                if (element.Element(name).Value == string.Empty)
                    return decimal.Zero;
                else
                    return decimal.Parse(element.Element(name).Value, CultureInfo.InvariantCulture);
            }
            else
                return null;
        }

        public static int? GetIntOrNullable(this XElement element, string name)
        {
            if (element is not null && element.Element(name) is not null)
            {
                // Here both empty text and a missing element give null. Other text goes to
                // int.Parse, which throws if it is not a whole number.
                if (element.Element(name).Value == string.Empty)
                    return null;
                else
                    return int.Parse(element.Element(name).Value);
            }
            else
                return null;
        }
    }
}
