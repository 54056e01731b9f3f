/*
 * Declares a comparable localization key that returns its text, tooltip, symbol or postfixed text,
 * each for an optional culture.
 */
using System;
using System.Globalization;

namespace FENTATIA.Localization.Interfaces
{
    public interface ILocalizationKey : IComparable
    {
        string Localize(CultureInfo culture = null);
        string LocalizeTooltip(CultureInfo culture = null);
        string LocalizeSymbol(CultureInfo culture = null);
        string LocalizeWithPostfix(string postfix, CultureInfo culture = null);
    }
}
