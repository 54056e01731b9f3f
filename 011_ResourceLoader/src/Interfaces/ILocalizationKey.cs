/*
 * Comparable key that produces its localized text, tooltip, symbol, parameterized or postfixed
 * form, each optionally for a given culture.
 */
using System;
using System.Globalization;

namespace ResourceLoader.Interfaces
{
	public interface ILocalizationKey : IComparable
	{
		string Localize(CultureInfo culture = null);
		string LocalizeTooltip(CultureInfo culture = null);
		string LocalizeWithParam(object Param, CultureInfo culture = null);
		string LocalizeSymbol(CultureInfo culture = null);
		string LocalizeWithPostfix(string postfix, CultureInfo culture = null);
	}
}
