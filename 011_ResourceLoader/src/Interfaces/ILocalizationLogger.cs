/*
 * Reports missing keys, missing translations for a culture, and translations that fell back.
 */
using System.Globalization;

namespace ResourceLoader.Interfaces
{
	internal interface ILocalizationLogger
	{
		void LogMissingKeyError(string keyStr);
		void LogMissingTranslationError(string keyStr, CultureInfo culture = null);
		void LogFallbackTranslationError(string keyStr);
	}
}
