/*
 * Helper extensions used inside the loader for assembly names, resource file names, culture names,
 * newline markers, resource manager checks and linked keys.
 */
using ResourceLoader.Interfaces;

using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace ResourceLoader
{
    internal static class PrivateExtensions
    {
        public static string ShortName(this Assembly assembly)
        {
            var fullName = assembly?.FullName;
            if (string.IsNullOrEmpty(fullName))
            {
                return string.Empty;
            }

            // Keeps the text before the first comma of the full name, which is the simple assembly
            // name; a null assembly gives an empty string.
            return fullName.Split(',')[0];
        }

        public static string WithoutResx(this string filename)
        {
            return filename.WithoutExtension(".resx");
        }
        /// <summary>
        /// An extension given without a dot gets one, and only a matching ending is removed, so
        /// ("Demo.resx", "resx") gives "Demo" while "Demo.txt" stays as is. A null or empty
        /// filename gives an empty string.
        /// </summary>
        public static string WithoutExtension(this string filename, string extension)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(extension))
            {
                return filename;
            }

            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }

            if (filename.EndsWith(extension))
            {
                filename = filename.Substring(0, filename.Length - extension.Length);
            }

            return filename;
        }
        public static string ParseNewLines(this string localizedStr)
        {
            if (!string.IsNullOrEmpty(localizedStr))
            {
               // Each "{nl}" marker in resource text becomes the platform newline.
               return localizedStr.Replace("{nl}", Environment.NewLine);
            }
            return localizedStr;
        }

        /// <summary>
        /// Forces a load of the invariant culture set; a missing neutral resource throws and yields
        /// false. Cached sets are released afterwards, so a successful check keeps nothing loaded.
        /// </summary>
        internal static bool CorrectlyLoaded(this ResourceManager resourceManager)
        {
            try
            {
                var createIfNotExists = true;
                var tryParents = true;
                resourceManager.GetResourceSet(CultureInfo.InvariantCulture, createIfNotExists, tryParents);
                resourceManager.ReleaseAllResources();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string ToTitleCase(this string language)
        {
            if (!string.IsNullOrEmpty(language))
            {
                // Lowercasing first makes "DEUTSCH" and "deutsch" both "Deutsch"; null or empty
                // gives an empty string.
                return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(language.ToLowerInvariant());
            }
            return string.Empty;
        }

        /// <summary>
        /// True for the invariant culture or any culture whose name starts with "en", such as
        /// "en-GB".
        /// </summary>
        public static bool UsesEnglishLocalization(this ICulture culture)
        {
            return culture.CurrentCulture == CultureInfo.InvariantCulture || CultureStartsByEn();

            bool CultureStartsByEn()
            {
                return culture.CurrentCulture != null &&
                        culture.CurrentCulture.Name.StartsWith("en", StringComparison.InvariantCultureIgnoreCase);
            }
        }
        /// <summary>
        /// Follows LinkedKey until a key has none and returns that key; a key without a link
        /// returns itself, and null stays null.
        /// </summary>
        public static IResourceKey LastLinkedKey(this IResourceKey key)
        {
            while (key?.LinkedKey != null)
            {
                key = key.LinkedKey;
            }
            return key;
        }
    }
}
