/*
 * Reads typed values from the current row of an IDataReader by column name. Most numeric getters
 * go through GetAsString, which turns a DB null into an empty string, and then GetAsNumberString,
 * which turns that into "0". A Convert call then parses the text with the current culture, so
 * nulls read as zero but text that does not fit the target type throws. The decimal and nullable
 * getters check IsNull first and handle missing values themselves, and GetAsBool reads the column
 * directly.
 */
using System.Data;
using System.Globalization;
using System;

namespace FENTATIA.DataAccess.PlantDbManager.Extensions
{
    public static class DbReaderExtensions
    {
        /// <summary>
        /// Check if the field name has null value
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        public static bool IsNull(this IDataReader reader, string colName)
        {
            // Only the reader is checked; a colName that is not in the result set makes GetOrdinal
            // throw instead of returning false.
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            if (reader.IsDBNull(reader.GetOrdinal(colName)))
                return true;

            return false;
        }

        public static string GetAsString(this IDataReader reader, string colName)
        {
            if (reader.IsNull(colName))
                return string.Empty;

            // Uses the value's own ToString, which follows the current culture for numbers and
            // dates, so 1.5 can come back as "1,5".
            return reader.GetValue(reader.GetOrdinal(colName)).ToString();
        }

        public static string GetAsNumberString(this IDataReader reader, string colName)
        {
            var valAsStr = reader.GetAsString(colName);

            // A non-null empty string column also lands here and therefore reads as 0.
            if (valAsStr == string.Empty)
                return "0";

            return valAsStr;
        }

        public static sbyte GetAsByte(this IDataReader reader, string colName)
        {
            // The result is an sbyte, range -128 to 127: "-5" reads as -5, while "200" overflows
            // and throws.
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

        public static ushort GetAsUShort(this IDataReader reader, string colName)
        {
            return Convert.ToUInt16(reader.GetAsNumberString(colName));
        }

        public static int GetAsInt(this IDataReader reader, string colName)
        {
            // Convert.ToInt32 on a string accepts integers only, so a decimal column whose text is
            // "3.0" throws FormatException rather than truncating.
            return Convert.ToInt32(reader.GetAsNumberString(colName));
        }

        public static int? GetAsIntOrNullable(this IDataReader reader, string colName)
        {
            // The null check must come first, because GetAsInt would turn a null column into 0.
            if (reader.IsNull(colName))
                return null;

            return reader.GetAsInt(colName);
        }

        public static uint GetAsUInt(this IDataReader reader, string colName)
        {
            return Convert.ToUInt32(reader.GetAsNumberString(colName));
        }

        public static Int64 GetAsLong(this IDataReader reader, string colName)
        {
            return Convert.ToInt64(reader.GetAsNumberString(colName));
        }

        public static UInt64 GetAsULong(this IDataReader reader, string colName)
        {
            return Convert.ToUInt64(reader.GetAsNumberString(colName));
        }		

        public static float GetAsFloat(this IDataReader reader, string colName)
        {
            return Convert.ToSingle(reader.GetAsNumberString(colName));
        }

        public static decimal GetAsDecimal(this IDataReader reader, string colName)
        {
            if (reader.IsNull(colName))
            {
                return decimal.Zero;
            }

            // The current-culture text is parsed back with the same culture, so the decimal
            // separator round-trips. NumberStyles.Float also accepts exponents such as "1E3", and
            // unparsable text yields zero instead of throwing.
            if (decimal.TryParse(reader.GetValue(reader.GetOrdinal(colName)).ToString(),
                NumberStyles.Float,
                CultureInfo.CurrentCulture,
                out var result))
            {
                return result;
            }

            return decimal.Zero;
        }

        public static decimal? GetAsDecimalOrNullable(this IDataReader reader, string colName)
        {
            if (reader.IsNull(colName))
            {
                return null;
            }

            // Same parse as GetAsDecimal, but a DB null and unparsable text both give null instead
            // of zero.
            if (decimal.TryParse(reader.GetValue(reader.GetOrdinal(colName)).ToString(),
                NumberStyles.Float,
                CultureInfo.CurrentCulture,
                out var result))
            {
                return result;
            }

            return null;
        }

        public static double GetAsDouble(this IDataReader reader, string colName)
        {
            return Convert.ToDouble(reader.GetAsNumberString(colName));
        }

        // Bool
        //
        public static bool GetAsBool(this IDataReader reader, string colName)
        {
            // The ordinal is looked up once and reused for the null check and the read; a null
            // column gives false.
            int index = reader.GetOrdinal(colName);

            if (reader.IsDBNull(index))
                return false;

            return reader.GetBoolean(index);
        }
    }
}
