/*
 * Small helpers on strings and objects: extracting digits, trimming leading zeros from dotted
 * numbers, and copying objects and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace FENTATIA.Extensions
{
    public static class ExtensionMethods
    {
        public static int GetStringNumber(this string str)
        {
            // Only numeric characters are kept, so "ab12c3" gives 123. A string with no digits
            // becomes "", and Convert.ToInt32 throws FormatException on it.
            return Convert.ToInt32(new string(str.Where(char.IsNumber).ToArray()));
        }

        public static string GetCleanIpFromZero(this string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                return Regex.Replace(text, @"(?<=^|\.)0+(?!\.|$)", String.Empty);
            }

            return String.Empty;
        }

        public static T DeepCopy<T>(this object objSource)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // The whole object graph must be serializable by BinaryFormatter, or this call
                // throws.
                binaryFormatter.Serialize(memoryStream, objSource);
                memoryStream.Position = 0;
                return (T)binaryFormatter.Deserialize(memoryStream);
            }
        }

        public static IDictionary<TKey, TValue> Clone<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            // Builds a new dictionary with the same keys and value references, so the values
            // themselves are not copied; it uses the default key comparer rather than the source's
            // comparer.
            return dictionary.ToDictionary(p => p.Key, p => p.Value);
        }
    }
}
