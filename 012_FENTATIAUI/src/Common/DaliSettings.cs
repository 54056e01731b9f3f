/*
 * Maps small integer codes to display strings for fade rate and fade time, and maps those strings
 * back to codes. Each GetDic method builds a new 16-entry dictionary keyed 0 to 15, with key 0
 * shown as "NULL". The GetMap overloads look a code up in that dictionary, and the FromString
 * methods search it by value to recover the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.UI.Common;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Common
{
    public static class DaliSettings
    {
        /// <summary>
        /// Keys come from the post-incremented counter, so entries are numbered in insertion order:
        /// "358" is 1 and "2.8" is 15. Every call returns a new dictionary, so a caller can edit
        /// its copy without affecting other callers.
        /// </summary>
        public static Dictionary<int, string> GetDicFadeRate()
        {
            var dic = new Dictionary<int, string>();
            var cnt = 0;
            dic.Add(cnt++, "NULL");
            dic.Add(cnt++, "358");
            dic.Add(cnt++, "253");
            dic.Add(cnt++, "179");
            dic.Add(cnt++, "127");
            dic.Add(cnt++, "89.4");
            dic.Add(cnt++, "63.3");
            dic.Add(cnt++, "44.7");
            dic.Add(cnt++, "31.6");
            dic.Add(cnt++, "22.4");
            dic.Add(cnt++, "15.8");
            dic.Add(cnt++, "11.2");
            dic.Add(cnt++, "7.9");
            dic.Add(cnt++, "5.6");
            dic.Add(cnt++, "4.0");
            dic.Add(cnt++, "2.8");
            return dic;
        }
        public static Dictionary<int, string> GetDicFadeTime()
        {
            var dic = new Dictionary<int, string>();
            var cnt = 0;
            dic.Add(cnt++, "NULL");
            dic.Add(cnt++, "0.7");
            dic.Add(cnt++, "1");
            dic.Add(cnt++, "1.4");
            dic.Add(cnt++, "2");
            dic.Add(cnt++, "2.8");
            dic.Add(cnt++, "4");
            dic.Add(cnt++, "5.7");
            dic.Add(cnt++, "8");
            dic.Add(cnt++, "11.3");
            dic.Add(cnt++, "16");
            dic.Add(cnt++, "22.6");
            dic.Add(cnt++, "32");
            dic.Add(cnt++, "45.3");
            dic.Add(cnt++, "64");
            dic.Add(cnt++, "90.5");
            return dic;
        }
        /// <summary>
        /// A code outside 0 to 15 falls back to its decimal text, so 20 gives "20", while 5 gives
        /// "89.4".
        /// </summary>
        public static string GetMapFadeRate(int fadeRate)
        {
            var dic = GetDicFadeRate();
            if (dic.ContainsKey(fadeRate))
                return dic[fadeRate];
            return fadeRate.ToString();
        }
        /// <summary>
        /// Same lookup over the fade time table: 5 gives "2.8", and -1 gives "-1".
        /// </summary>
        public static string GetMapFadeTime(int fadeTime)
        {
            var dic = GetDicFadeTime();
            if (dic.ContainsKey(fadeTime))
                return dic[fadeTime];
            return fadeTime.ToString();
        }
        /// <summary>
        /// Text that does not parse as an int leaves intFadeRate at 0, so "abc" or null maps to
        /// "NULL", while "3" maps to "179".
        /// </summary>
        public static string GetMapFadeRate(string fadeRate)
        {
            int intFadeRate = 0;
            try
            {
                int.TryParse(fadeRate, out intFadeRate);
            }
            catch (Exception ex)
            {

            }
            return GetMapFadeRate(intFadeRate);
        }
        public static string GetMapFadeTime(string fadeTime)
        {
            int intFadeTime = 0;
            try
            {
                int.TryParse(fadeTime, out intFadeTime);
            }
            catch (Exception ex)
            {
            }
            return GetMapFadeTime(intFadeTime);
        }
        /// <summary>
        /// The match uses exact, case-sensitive string equality. When no entry matches,
        /// FirstOrDefault yields a default pair whose Key is 0, so unknown text such as "90"
        /// returns the same code as "NULL".
        /// </summary>
        public static int GetFadeRateFromString(string fadeRate)
        {
            var result = 0;
            var dic = GetDicFadeRate();
            try
            {
                result = dic.Where(p => p.Value == fadeRate).FirstOrDefault().Key;
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Reverse lookup over the fade time table: "1.4" returns 3, and any text not in the table,
        /// including "1.40", returns 0.
        /// </summary>
        public static int GetFadeTimeFromString(string fadeTime)
        {
            var result = 0;
            var dic = GetDicFadeTime();
            try
            {
                result = dic.Where(p => p.Value == fadeTime).FirstOrDefault().Key;
            }
            catch (Exception ex)
            {
            }
            return result;
        }
    }
}
