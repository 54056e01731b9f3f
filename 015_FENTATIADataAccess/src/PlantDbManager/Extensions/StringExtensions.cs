/*
 * Replaces each character listed in chars with one replacement character across the whole string,
 * one pass per listed character.
 */
using System;
using System.Linq;
using NLog;

namespace FENTATIA.DataAccess.PlantDbManager.Extensions
{
    public static class StringExtensions
    {
        public static string ReplaceAll(this string seed, char[] chars, char replacementCharacter)
        {
            return chars.Aggregate(seed, (str, cItem) => str.Replace(cItem, replacementCharacter));
        }
    }
}
