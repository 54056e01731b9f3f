/*
 * Joins destination names into one semicolon-separated string, dropping null or empty names and
 * duplicates. For example "a", "", "a", "b" gives "a;b", and a null or all-empty input gives an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixritor.Dispatcher.Library.Destinations
{
    public static class MulticastDestination
    {
        public static string From(IEnumerable<String> destinations)
        {
            var dests = destinations?.Where(x => !String.IsNullOrEmpty(x))
                .Distinct();

            if (dests == null || dests.Count() == 0)
            {
                return String.Empty;
            }
            
            return String.Join(";", dests);
        }

        public static String From(string dest1, string dest2, params string[] otherDests)
        {
            return From(new[] { dest1, dest2 }.Concat(otherDests ?? new string[] { }));
        }
    }
}
