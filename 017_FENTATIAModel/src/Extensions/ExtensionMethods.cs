/*
 * Small extension helpers used across the model. They cover Base64 conversion of strings and GUIDs
 * (handed to the IO layer), a fixed-culture date text, part numbers shown to the user, and
 * CSV-oriented cleanup of configuration tag names and free text. The rest read enum Description
 * attributes and check signal work modes and the all-zero SIN address. The methods keep no shared
 * state; the GUID overload simply reuses the string overload.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using ConfigurationTags = FENTATIA.Model.Serializations.ModuleConfiguration.ModuleConfigurationTags;

namespace FENTATIA.Model.Extensions
{
    public static class ExtensionMethods
    {
        public static string ToBase64String(this string str)
        {
            return IO.Extensions.StringExtensions.ConvertToBase64String(str);
        }

        public static string FromBase64String(this string str, bool useBase64 = true)
        {
            return IO.Extensions.StringExtensions.ConvertFromBase64String(str);
        }

        public static string ToFENTATIAString(this DateTime dt)
        {
            // Invariant culture fixes English month names, and 'z' adds the offset in whole hours,
            // so 19 Aug 2015 12:34:45 at +2 prints "19 Aug 2015, 12:34:45 GMT+2".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:dd MMM yyyy',' HH':'mm':'ss 'GMT'z}", dt);
        }

        public static string ToBase64String(this Guid guid)
        {
            // Guid.ToString() yields the 36-character hyphenated text, so this encodes that text
            // rather than the 16 raw bytes.
            return ToBase64String(guid.ToString());
        }

        /// <summary>
        /// The part number as the user reads it: the underscores of the internal form become
        /// dashes (see NameHelper.PartNumberToString).
        /// </summary>
        public static string ToUserString(this string partNumber)
        {
            return Helpers.NameHelper.PartNumberToString(partNumber);
        }

        /// <summary>
        /// Extracts tag value for csv file.
        /// </summary>
        /// <param name="tag">Tag to extract.</param>
        /// <returns>string</returns>
        public static string ToTextValue(this ConfigurationTags tag)
        {
            // Only the part after the last double underscore is kept: a tag named Group__Sub__Name
            // yields "Name", and a name without "__" is returned whole.
            string ret = tag.ToString();

            if (ret.Contains("__"))
            {
                // RemoveEmptyEntries drops empty pieces, so a trailing "__" does not leave an
                // empty last element.
                string[] values = ret.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                ret = values[values.Length - 1];
            }

            return ret;
        }

        /// <summary>
        /// Extension to check if signal WorkMode is Analog.
        /// </summary>
        /// <param name="iSig">ISignal to verify if signal workmode is analog.</param>
        public static bool IsAnalogue(this Interfaces.ISignal iSig)
        {
            return SignalModalityExtension.IsAnalog(iSig.CurrentWorkMode);
        }
        public static string CsvReplace(this string str)
        {
            // Keeps a value inside one CSV field: "a,b.c\r\n" becomes "a_b_c".
            return str.Replace(",", "_").Replace("\r", "").Replace("\n", "").Replace(".", "_");
        }

        public static string GetEnumDescription(this Enum value)
        {
            // The member is found by its name, and a member with no Description attribute falls
            // back to that name.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)    
                return value.ToString();
            return attributes[0].Description;
        }
        
        public static bool IsInputSignalAvailableForSerializzation(this SignalModalities signalWorkMode)
        {
            // Every work mode passes except these three DALI analogue ones.
            return signalWorkMode != SignalModalities.In_Real_Analogue_VDali &&
            signalWorkMode != SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic &&
            signalWorkMode != SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic;
        }

        public static string GetZeroStringSinAddress()
        {
            return "000.000.000";
        }

        public static bool IsZeroSinAddress(this string sin)
        {
            // Exact string comparison, so "0.0.0" or a padded variant is not treated as the zero
            // address.
            return sin.Equals("000.000.000");
        }



    }
}
