/*
 * Describes the active language state: view mode, current culture and language switching, plus
 * lookup by string key and localizing a key's text, tooltip, symbol or postfixed form, optionally
 * for a given culture.
 */
using System.Globalization;

namespace ResourceLoader.Interfaces
{
	public interface ICulture
	{
		ViewMode ViewMode { get; set; }
		CultureInfo CurrentCulture { get; }
		void ChangeLanguage(string newLanguage);
		string this[string key] { get; }

		string LocalizeKey(IResourceKey key, CultureInfo culture = null);
		string LocalizeTooltip(IResourceKey key, CultureInfo culture = null);
		string LocalizeSymbol(IResourceKey key, CultureInfo culture = null);
		string LocalizeWithPostfix(IResourceKey key, string postfix, CultureInfo culture = null);
	}
}
