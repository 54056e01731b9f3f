using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static System.Convert;

namespace FENTATIA.Extensions;

public static class StringExtensions
{
    public static Int32 GetStringNumber(this string str)
    {
        // Joins every digit in the string, so "a1b2" gives 12; a string with no digits makes
        // ToInt32 throw.
        return System.Convert.ToInt32(new string(str.Where(Char.IsNumber).ToArray()));
    }

    #region Check String
    public static bool IsNull(this string s)
    {
        return s is null;
    }

    public static bool IsNullOrEmpty(this string s)
    {
        return String.IsNullOrEmpty(s);
    }

    public static bool IsNotNullOrEmpty(this string s)
    {
        return !String.IsNullOrEmpty(s);
    }

    public static bool IsNullOrWhiteSpace(this string s)
    {
        return String.IsNullOrWhiteSpace(s);
    }
    #endregion

    #region 基本轉換

    public static string ConvertToBase64String(String str)
    {
        string result = "";
        if (str != null)
        {
            result = Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }
        return result;
    }
    public static string ConvertFromBase64String(this string str)
    {
        string result = "";

        if (str != null)
        {
            try
            {
                byte[] data = null;
                if (IsBase64String(str))
                {
                    //Base64 格式
                    data = Convert.FromBase64String(str);
                }
                else
                {
                    //Utf8 格式
                    data = Encoding.UTF8.GetBytes(str);
                }
                // Decoded bytes that are not UTF-8 text, or that hold control characters, come from a
                // plain word that only looks like Base64, so the word is kept as it is.
                result = new UTF8Encoding(false, true).GetString(data);
                if (result.Any(c => Char.IsControl(c) && !Char.IsWhiteSpace(c)))
                {
                    return str;
                }
            }
            catch
            {
                // A decode failure returns the input unchanged.
                return str;
            }
        }

        return result;
    }

    public static bool IsBase64String(this string s)
    {
        s = s.Trim();
        // A length divisible by 4 with only Base64 characters passes, so plain words like "abcd"
        // count as Base64; ConvertFromBase64String keeps them when they do not decode to text.
        return (s.Length % 4 == 0) && Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,3}$", RegexOptions.None);
    }

    #endregion

    #region 擴充重複性Function
    public static string ToBase64(this string str)
    {
        return ConvertToBase64String(str);
    }

    public static string FromBase64String(this string str)
    {
        return ConvertFromBase64String(str);
    }
    #endregion
}
