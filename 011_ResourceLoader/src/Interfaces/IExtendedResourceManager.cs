using System.Globalization;

namespace ResourceLoader.Interfaces
{
	/// <summary>
	/// This interface represents a resource manager used internally
	/// </summary>
	internal interface IExtendedResourceManager
	{
		/// <summary>
		/// Read-only here, unlike the settable mode on IAssemblyResources.
		/// </summary>
		LocalizationNotFoundMode LocalizationMode { get; }

		void PrepareToReadKey(string key, CultureInfo culture);
		string GetEnglishStringFor(string key);
		string GetCurrentLanguageStringFor(string key);
		string GetStringForSpecificCulture(string key, CultureInfo culture);
	}
}
