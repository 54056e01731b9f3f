/*
 * Turns a numeric fast-I/O channel into a letter-plus-digit label, and reads that channel from a
 * signal's options. A static constructor fills a shared table once, mapping keys 1 to 128 to
 * A1..A8, B1..B8 and so on through P8. GetSimpleDuplineFastIOAsText looks numbers up in that
 * table. The two signal methods walk the options for the signal's current work mode and stop at
 * the first option of the fast-I/O family. They return its CurrentChannel either as text through
 * the table or as a raw number, and give a placeholder for signals that are not a Signal on a
 * SimpleDupline Module.
 */
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Extensions
{
    public static class DuplineFastIOTranslatorExtension
    {
        /// <summary>
        /// There are sixteen group letters with eight numbers each, so the table covers keys 1 to
        /// 128.
        /// </summary>
        private const string Groups = "ABCDEFGHIJKLMNOP";
        /// <summary>
        /// The static constructor fills this table once and it is only read afterwards. Keys are
        /// 1-based, so 0 and anything above 128 are absent.
        /// </summary>
        private static Dictionary<int, string> _addressTranslation;

        static DuplineFastIOTranslatorExtension()
        {
            _addressTranslation = new Dictionary<int, string>();
            // Keys run on without a break across letters: key 8 is A8, key 9 is B1, key 17 is C1
            // and key 128 is P8.
            int i = 1;
            foreach (char letter in new List<char>(Groups))
            {
                for (int number = 1; number <= 8; number++)
                {
                    _addressTranslation.Add(i, letter.ToString() + number.ToString(CultureInfo.InvariantCulture));
                    i++;
                }
            }
        }

        public static string GetSimpleDuplineFastIOAsText(this int fastIO)
        {
            // An unknown channel (0, a negative value or anything above 128) gives the "--"
            // placeholder instead of a KeyNotFoundException.
            if (!_addressTranslation.ContainsKey(fastIO))
            {
                return "--";
            }
            return _addressTranslation[fastIO];
        }

        public static string GetSimpleDuplineChAsText(this ISignal sgn)
        {
            string result = "--";
            Module module = sgn.Provider as Module;
            Signal signal = sgn as Signal;
            // The provider must be a Module, the signal a concrete Signal and the family
            // SimpleDupline. Otherwise "--" is returned without reading any options.
            if (module == null || signal == null || module.NetFamily != NetworkFamilies.SimpleDupline)
            {
                return result;
            }
            foreach (Option option in sgn.OptionsForCurrentWorkMode)
            {
                if (option.OptionFamily == OptionFamilies.Signal_SimpleDuplineFastIO)
                {
                    OptionSimpleDuplineFastIO simpleDuplineFastIO = option as OptionSimpleDuplineFastIO;
                    if (simpleDuplineFastIO != null)
                    {
                        result = simpleDuplineFastIO.CurrentChannel.GetSimpleDuplineFastIOAsText();
                    }
                    // Only the first option of the fast-I/O family is considered. If that option
                    // is not an OptionSimpleDuplineFastIO, the result keeps its placeholder.
                    break;
                }
            }
            return result;
        }

        public static int? GetSimpleDuplineChAsInt(this ISignal sgn)
        {
            // Null stands for the same cases that give "--" in the text version.
            int? result = null;
            Module module = sgn.Provider as Module;
            Signal signal = sgn as Signal;
            if (module == null || signal == null || module.NetFamily != NetworkFamilies.SimpleDupline)
            {
                return result;
            }
            foreach (Option option in sgn.OptionsForCurrentWorkMode)
            {
                if (option.OptionFamily == OptionFamilies.Signal_SimpleDuplineFastIO)
                {
                    OptionSimpleDuplineFastIO simpleDuplineFastIO = option as OptionSimpleDuplineFastIO;
                    if (simpleDuplineFastIO != null)
                    {
                        // Gives the raw channel number, for example 9 rather than "B1".
                        // GetSimpleDuplineFastIOAsText turns it into the label.
                        result = simpleDuplineFastIO.CurrentChannel;
                    }
                    break;
                }
            }
            return result;
        }



    }
}
