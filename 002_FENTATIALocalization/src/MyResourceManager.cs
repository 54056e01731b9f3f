using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using NLog;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization
{
    /// <summary>
    /// Reads the embedded "UWP.Localization.Localizations" resources of this assembly, the file the
    /// desktop start loads as Localizations.resx.
    /// </summary>
    class MyResourceManager : ResourceManager
    {
        public MyResourceManager()
            : base("UWP.Localization.Localizations", typeof(MyResourceManager).Assembly)
        {

        }

        /// <summary>
        /// Lookup order is: the exact culture, then ManageMissingTranslation with the base lookup's
        /// own fallback result, then English, then the missing marker. "{nl}" becomes a line break
        /// in the result.
        /// </summary>
        public override string GetString(string key, CultureInfo culture)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // Warning: In case of ilnvariant culture string fallback anyway to English.
            // We needed GetString() don't try fallback to invariant culture.
            string strMultiLanguage = base.GetString(key, culture);
            // The base lookups here also load the resource sets that GetCultureString needs,
            // because it does not load sets itself.
            string strEng = base.GetString(key, CultureInfo.GetCultureInfo("En-US"));

            // An empty string counts as missing, the same as null.
            string strEnd = GetCultureString(key, culture);

            if (string.IsNullOrEmpty(strEnd))
            {
                strEnd = ManageMissingTranslation(key, strMultiLanguage, culture, Culture.Instance.LocalizationNotFoundMode);

                if (string.IsNullOrEmpty(strEnd))
                {
                    // check if there is a key with the missing translation isn't an internal one (auto localization with the string only) that will not be overwrittable
                    if (string.IsNullOrEmpty(strEng))
                    {
                        // English is missing too, so the result is the marker followed by the key.
                        strEng = ManageMissingTranslation(key, strEng, new CultureInfo("En-US"), LocalizationNotFoundMode.ShowNotAvailableMsg);
                    }
                    strEnd = strEng;

                }

            }

            // Replace Newline
            if (!string.IsNullOrEmpty(strEnd))
            {
                // E.g. "Line1{nl}Line2" becomes two lines.
                strEnd = strEnd.Replace("{nl}", Environment.NewLine);
            }
            return strEnd;
        }

        private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();
        protected string GetCultureString(string key, CultureInfo culture)
        {
            string strMultiLanguage = null;

            bool tryParents = false;
            bool createIfNotExists = false;


            // No parent cultures, so de-DE text is never taken from "de" or the invariant set.
            // With createIfNotExists false, only a set already loaded is returned; otherwise the
            // result is null.
            ResourceSet resourceSet = GetResourceSet(culture, tryParents, createIfNotExists);

            if (resourceSet != null)
            {
                strMultiLanguage = resourceSet.GetString(key, IgnoreCase);
            }
            return strMultiLanguage;
        }

        /// <summary>
        /// The check uses the global current culture, not the culture argument.
        /// </summary>
        private string ManageMissingTranslation(string key, string strEng, CultureInfo culture, LocalizationNotFoundMode notFoundMode)
        {
            //If the language is English don't apply fallback to English by definition
            if (Culture.Instance.CurrentCulture.Name.Equals("En-US", StringComparison.InvariantCultureIgnoreCase))
            {
                //force not available missing translation
                notFoundMode = LocalizationNotFoundMode.ShowNotAvailableMsg;
            }           
            switch (notFoundMode)
            {
                case LocalizationNotFoundMode.SilentFallbackToEnglish:
                case LocalizationNotFoundMode.FallbackToEnglish:
                    // Uses the global mode, not notFoundMode, so silent mode never logs even when
                    // the fallback runs.
                    if (Culture.Instance.LocalizationNotFoundMode != LocalizationNotFoundMode.SilentFallbackToEnglish)
                    {
                        //just to avoid spamming the logs!
                        LogFallbackTranslationError(key);
                    }
                    // With no English text either, the result becomes the marker followed by the
                    // key.
                    return strEng ?? ManageMissingTranslation(key, strEng, new CultureInfo("En-US"), LocalizationNotFoundMode.ShowNotAvailableMsg);
                
                case LocalizationNotFoundMode.ShowNotAvailableMsg:
                    // return with the characteristic code (will not be overwrittable)
                    //write a message in the logs (possible also before the localization framework is initialized)
                    LogMissingTranslationError(key, culture);

                    return MissingTranslationString + key;
                default:
                    return null;
            }
        }

        public static void LogMissingTranslationError(string keyStr, CultureInfo culture = null)
        {
            if (!string.IsNullOrEmpty(keyStr))
            {     
                // Keys starting with "SignalModalities_" never produce a log entry.
                if (keyStr.StartsWith("SignalModalities_"))  
                    return;

                culture = culture ?? Culture.Instance.CurrentCulture;
            }
        }

        public static void LogFallbackTranslationError(string keyStr)
        {
            if (!string.IsNullOrEmpty(keyStr))
            {
                if (keyStr.StartsWith("SignalModalities_"))
                    return;
                logger.Warn(String.Format("{1} localization missing for key: {0} -> automatic fallback to {2}", keyStr, Culture.Instance.CurrentCulture.ThreeLetterISOLanguageName.ToUpper(), new CultureInfo("En-US").ThreeLetterISOLanguageName.ToUpper()));
            }
        }


        /// <summary>
        /// Marker text comes from the current culture, else a built-in literal. It is trimmed and
        /// given one trailing space, e.g. "No localization available for: App.Key".
        /// </summary>
        public string MissingTranslationString
        {
            get
            {
                //avoid to return a missing key
                return (GetCultureString(Application.UserMessages.MissingTranslation.FullKey, Culture.Instance.CurrentCulture) ?? "No localization available for:").Trim() + " ";
            }
        }


        public static void LogMissingKeyError(string keyStr)
        {
            if (!string.IsNullOrEmpty(keyStr))
            {
            }
    
        }

        /// <summary>
        /// Used for displaying missing keys      
        /// </summary>
        public static string MissingKeyString
        {
            get
            {
                return "Missing localization key: ";
            }
        }      
    }
}
