/*
 * Reads typed values from an IDataReader column by name, turning database nulls into empty text,
 * zero, false or null. Most numeric getters go through GetAsString and GetAsNumberString, so a
 * null column becomes "0" before Convert turns it into a number in the current culture.
 */
using System;
using System.Data;
using System.Globalization;

namespace FENTATIA.DataAccess.DriverEditorEngine.Extensions
{
    public static class DbReaderExtensions
    {
        public static bool IsNull(this IDataReader reader, string colName)
        {
            bool ret = false;
            
            if (reader == null)
                throw new ArgumentNullException("reader");

            // GetOrdinal throws for a column name the reader does not have, and none of these
            // methods catches that.
            int fieldIndex = reader.GetOrdinal(colName);
            if (reader.IsDBNull(fieldIndex))
                ret = true;
            return ret;
        }

        public static string GetAsString(this IDataReader reader, string colName)
        {
            

            if (reader.IsNull(colName))
                return string.Empty;

            int fieldIndex = reader.GetOrdinal(colName);
            // Any non-null value goes through its own ToString, so numbers come out formatted in
            // the current culture.
            return reader.GetValue(fieldIndex).ToString();
        }

        public static string GetAsNumberString(this IDataReader reader, string colName)
        {
            // Empty text, whether from a null column or a stored empty string, becomes "0", so the
            // numeric getters return zero for both.
            string ret = reader.GetAsString(colName);
            if (ret == string.Empty)
                ret = "0";
            return ret;
        }

        public static sbyte GetAsByte(this IDataReader reader, string colName)
        {           
            // Convert throws FormatException for non-numeric text and OverflowException for values
            // outside the target range; for example, 200 does not fit sbyte.
            return Convert.ToSByte(reader.GetAsNumberString(colName));
        }

        public static byte GetAsUByte(this IDataReader reader, string colName)
        {
            return Convert.ToByte(reader.GetAsNumberString(colName));
        }

        public static short GetAsShort(this IDataReader reader, string colName)
        {
            return Convert.ToInt16(reader.GetAsNumberString(colName));
        }

        public static UInt16 GetAsUShort(this IDataReader reader, string colName)
        {
            return Convert.ToUInt16(reader.GetAsNumberString(colName));
        }

        public static int GetAsInt(this IDataReader reader, string colName)
        {
            return Convert.ToInt32(reader.GetAsNumberString(colName));
        }

        public static int? GetAsIntOrNullable(this IDataReader reader, string colName)
        {
            // Checked first, so a null column gives null rather than the zero GetAsInt would
            // return.
            if (reader.IsNull(colName))
                return null;

            return reader.GetAsInt(colName);
        }

        public static UInt32 GetAsUInt(this IDataReader reader, string colName)
        {
            return Convert.ToUInt32(reader.GetAsNumberString(colName));
        }

        public static long GetAsLong(this IDataReader reader, string colName)
        {
            return Convert.ToInt64(reader.GetAsNumberString(colName));
        }

        public static UInt64 GetAsULong(this IDataReader reader, string colName)
        {
            return Convert.ToUInt64(reader.GetAsNumberString(colName));
        }

        public static float GetAsFloat(this IDataReader reader, string colName)
        {
            // The value makes a round trip through text in the current culture. A stored 3.5
            // prints as 3.5 or 3,5 depending on the culture and parses back in that same culture.
            return Convert.ToSingle(reader.GetAsNumberString(colName));
        }

        public static decimal GetAsDecimal(this IDataReader reader, string colName)
        {
            if (reader.IsNull(colName))
                return decimal.Zero;

            // Text that does not parse gives zero instead of throwing. NumberStyles.Float accepts
            // a sign, a decimal point and an exponent, but not group separators.
            if (!decimal.TryParse(
                reader.GetValue(reader.GetOrdinal(colName)).ToString(),
                NumberStyles.Float,
                CultureInfo.CurrentCulture,
                out decimal ret))
                ret = decimal.Zero;

            return ret;
        }

        public static decimal? GetAsDecimalOrNullable(this IDataReader reader, string colName)
        {
            if (reader.IsNull(colName))
                return null;

            // A failed parse also returns null, so null means either a database null or unparsable
            // text.
            if (!decimal.TryParse(
                reader.GetValue(reader.GetOrdinal(colName)).ToString(),
                NumberStyles.Float,
                CultureInfo.CurrentCulture,
                out decimal ret))
                return null;
            return ret;
        }

        public static double GetAsDouble(this IDataReader reader, string colName)
        {
            return Convert.ToDouble(reader.GetAsNumberString(colName));            
        }

        public static bool GetAsBool(this IDataReader reader, string colName)
        {
            int fieldIndex = reader.GetOrdinal(colName);

            // Only a null maps to false; other values go to GetBoolean, not through text.
            if (reader.IsDBNull(fieldIndex))
                return false;
            else
                return reader.GetBoolean(fieldIndex);
        }
    }
}
