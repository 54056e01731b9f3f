/*
 * Joins destination names into one semicolon-separated string, dropping null or empty entries and
 * duplicates. For example {"a", "", "b", "a"} becomes "a;b". A null input, or one with nothing
 * left after filtering, gives an empty string.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dispatcher.Library.Destinations
{
	public static class MulticastDestination
	{
		public static string From(IEnumerable<string> destinations)
		{
			var nonEmptyDestinations = destinations?.Where(x => !string.IsNullOrEmpty(x)).Distinct();

			if (nonEmptyDestinations == null || nonEmptyDestinations.Count() == 0)
				return string.Empty;

			return string.Join(';'.ToString(), nonEmptyDestinations);
		}

		/// <summary>
		/// dest1 and dest2 go through the same filtering. A null params array simply adds nothing.
		/// </summary>
		public static string From(string dest1, string dest2, params string[] otherDests)
		{
			string[] fromParams = { dest1, dest2 };

			var items = otherDests == null
				? fromParams
				: fromParams.Concat(otherDests);

			return From(items);
		}
	}
}
