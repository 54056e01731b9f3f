/*
 * Converts strings to and from Base64 over UTF-8 bytes. Encoding maps null to an empty string.
 * Decoding gives back the input unchanged whenever it cannot produce readable text, so it can be
 * called on values that were never encoded. ToBase64String and FromBase64String only forward to
 * the Convert methods.
 */
using System;
using System.Linq;
using System.Text;


namespace FENTATIA.IO.Extensions
{
    public  static class StringExtensions
    {
        public static string ConvertToBase64String(this string str)
        {
            var base64 = "";
            if (str != null)
            {
                var plainTextBytes = Encoding.UTF8.GetBytes(str);
                base64 = System.Convert.ToBase64String(plainTextBytes);
            }
            return base64;
        }

        public static string ConvertFromBase64String(this string str)
        {
            var plain = "";
            if (str != null)
            {
                try
                {
                    byte[] plainTextBytes = null;

                    // Short plain words that happen to fit the pattern, such as "abcd", are
                    // decoded too; they are kept below when they do not decode to text.
                    if (IsBase64String(str))
                    {
                        plainTextBytes = Convert.FromBase64String(str);
                    }
                    else
                    {
                        // Input that fails the pattern goes through UTF-8 and back, so it comes
                        // out as itself.
                        plainTextBytes = Encoding.UTF8.GetBytes(str);
                    }
                    // The strict decoder throws on bytes that are not valid UTF-8, and the catch
                    // then returns the input. E.g. "////" decodes to three 0xFF bytes, so "////"
                    // is returned as is.
                    plain = new UTF8Encoding(false, true).GetString(plainTextBytes);
                    // Decoded text holding control characters other than whitespace, such as NUL,
                    // is treated as not text, and the input is kept.
                    if (plain.Any(c => char.IsControl(c) && !char.IsWhiteSpace(c)))
                    {
                        return str;
                    }
                }
                catch
                {
                    return str;
                }
            }
            return plain;
        }

        public static bool IsBase64String(this string s)
        {
            s = s.Trim();
            // The trimmed string passes only if its length is a multiple of 4 and it holds nothing
            // but Base64 alphabet characters, followed by at most three '='.
            return (s.Length % 4 == 0) && System.Text.RegularExpressions.Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,3}$", System.Text.RegularExpressions.RegexOptions.None);
        }

        public static string ToBase64String(this string str)
        {
            return ConvertToBase64String(str);
        }

        public static string FromBase64String(this string str)
        {
            return ConvertFromBase64String(str);
        }
    }
}
