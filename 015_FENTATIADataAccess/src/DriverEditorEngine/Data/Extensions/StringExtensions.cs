/*
 * Replaces each listed character in a string with one replacement character.
 */
using System.Linq;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.Extensions
{
	public static class StringExtensions
	{
		public static string ReplaceAll(this string seed, char[] chars, char replacementCharacter)
		{
			// Example: "a-b_c" with ['-', '_'] and '.' gives "a.b.c".
			return chars.Aggregate(seed, (string str, char cItem) => str.Replace(cItem, replacementCharacter));
		}
	}
}
