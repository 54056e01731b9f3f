/*
 * Loads an assembly's resources and returns strings by namespace, key and culture.
 */
using System.Globalization;

namespace ResourceLoader.Interfaces
{
	internal interface IResxLoader
	{
		void LoadResourcesFrom(IAssemblyResources resourceInfo);
		string GetString(string _namespace, string key, CultureInfo culture);
		string MissingTranslationString { get; }
	}
}
