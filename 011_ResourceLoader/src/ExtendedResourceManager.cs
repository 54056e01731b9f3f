/*
 * Resource manager for one assembly's resources. It adds lookups confined to a single culture's
 * resource set and carries the missing-translation mode, copied from the assembly settings when it
 * is created, so later changes there do not reach it.
 */
using ResourceLoader.Interfaces;

using System.Globalization;
using System.Resources;

namespace ResourceLoader
{
    internal class ExtendedResourceManager : ResourceManager, IExtendedResourceManager
    {
        public LocalizationNotFoundMode LocalizationMode { get; set; } = LocalizationNotFoundMode.SilentFallbackToEnglish;
        public ExtendedResourceManager(string baseName, IAssemblyResources resourceInfo)
            : base(baseName, resourceInfo.Assembly)
        {
            LocalizationMode = resourceInfo.LocalizationMode;
        }

        /// <summary>
        /// Calls the base GetString only so that the resource sets for the culture get loaded; the
        /// result is discarded, and a missing resource can throw here.
        /// </summary>
        public void PrepareToReadKey(string key, CultureInfo culture)
        {
            // initilialize the localization for the resource_manager ...
            GetString(key, culture);
        }

        public string GetCurrentLanguageStringFor(string key)
        {
           return GetStringForSpecificCulture(key, Culture.Instance.CurrentCulture);
        }

        public string GetEnglishStringFor(string key)
        {
            return GetStringForSpecificCulture(key, CultureInfo.InvariantCulture);
        }

        public string GetStringForSpecificCulture(string key, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(key) || culture == null)
            {
                return null;
            }

            var createIfNotExists = true;
            var tryParents = false;
            // With tryParents false only the exact culture's set is used, so for "de-DE" a text
            // present only in the neutral "de" set is not found and null is returned.
            var resourceSet = GetResourceSet(culture, createIfNotExists, tryParents);
            if (resourceSet != null)
            {
                // the string will be null or empty if not found
                return resourceSet.GetString(key, IgnoreCase);
            }

            return null;
        }
    }
}
