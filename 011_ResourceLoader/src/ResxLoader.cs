/*
 * Keeps the loaded resource managers and answers string lookups for a key namespace.
 * LoadResourcesFrom first maps each namespace of an assembly to its resource name. It then creates
 * one ExtendedResourceManager per resource name if the resources can be read. GetString goes from
 * namespace to resource name to manager, reads the text for the requested culture and, when it is
 * missing, applies the manager's LocalizationNotFoundMode. The main manager supplies the localized
 * prefix for missing translations.
 */
using ResourceLoader.Interfaces;
using ResourceLoader.Keys;

using System.Collections.Generic;
using System.Globalization;

namespace ResourceLoader
{
    internal class ResxLoader : IResxLoader
    {
        private static IResxLoader _instance;

        public static IResxLoader Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ResxLoader();
                }
                return _instance;
            }
        }
        internal static void SetTestingInstance(IResxLoader newInstance)
        {
            _instance = newInstance;
        }

        public void LoadResourcesFrom(IAssemblyResources resourceInfo)
        {
            var assemblyResourceName = resourceInfo.GetResourceName();
            SetAssemblyResourceForNamespaces(assemblyResourceName, resourceInfo.KeyNamespaces);
            LoadAssemblyResourcesFrom(assemblyResourceName, resourceInfo);
        }


        /// <summary>
        /// Maps key namespace to resource name; the first assembly that registers a namespace keeps
        /// it, and later registrations of the same namespace are ignored.
        /// </summary>
        protected Dictionary<string, string> _keysToAssembly = new Dictionary<string, string>();
        protected void SetAssemblyResourceForNamespaces(string assemblyName, ICollection<string> keyNamespaces)
        {
            foreach (var _namespace in keyNamespaces)
            {
                if (!_keysToAssembly.ContainsKey(_namespace))
                {
                    _keysToAssembly[_namespace] = assemblyName;
                }
            }
        }

        protected string NamespaceToAssemblyResource(string keyNamespace)
        {
            if (string.IsNullOrEmpty(keyNamespace))
            {
                return null;
            }

            if (!_keysToAssembly.ContainsKey(keyNamespace))
            {
                return null;
            }

            return _keysToAssembly[keyNamespace];
        }

        /// <summary>
        /// One manager per resource name. A manager whose resources fail to load is not stored, so
        /// its namespaces resolve to no manager and lookups return an empty string.
        /// </summary>
        protected Dictionary<string, IExtendedResourceManager> _assemblyResources = new Dictionary<string, IExtendedResourceManager>();
        protected void LoadAssemblyResourcesFrom(string resourceName, IAssemblyResources resourceInfo)
        {
            if (_assemblyResources.ContainsKey(resourceName))
            {
                return;
            }

            var newResourceMgr = new ExtendedResourceManager(resourceName.WithoutResx(), resourceInfo);
            if (newResourceMgr.CorrectlyLoaded())
            {
                _assemblyResources[resourceName] = newResourceMgr;

                // The first manager loaded becomes main, and any later assembly marked as main
                // replaces it.
                if (resourceInfo.IsMainAssembly || _mainResourceManager == null)
                {
                    _mainResourceManager = newResourceMgr;
                }
            }
        }

        protected IExtendedResourceManager AssemblyResourceToManager(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
                return null;
            }

            if (!_assemblyResources.ContainsKey(resourceName))
            {
                return null;
            }
            return _assemblyResources[resourceName];
        }

        protected IExtendedResourceManager GetManagerFor(string keyNamespace)
        {
            var assemblyResource = NamespaceToAssemblyResource(keyNamespace);
            return AssemblyResourceToManager(assemblyResource);
        }
        /// <summary>
        /// Returns an empty string when the namespace has no manager or the key is empty; a null
        /// culture means the global current culture.
        /// </summary>
        public string GetString(string keyNamespace, string key, CultureInfo culture)
        {
            var resourceManager = GetManagerFor(keyNamespace);
            if (resourceManager == null || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            culture = culture ?? Culture.Instance.CurrentCulture;
            
            // initilialize the localization for the resource_manager ...
            resourceManager.PrepareToReadKey(key, culture);

            // for the EN language we could read in any case always directly the EN 
            if (resourceManager.LocalizationMode == LocalizationNotFoundMode.JustUseEnglish)
            {
                // JustUseEnglish skips the requested culture and reads the invariant set directly.
                var localizedEn = resourceManager.GetEnglishStringFor(key);
                return localizedEn.ParseNewLines();
            }

            var localized = resourceManager.GetStringForSpecificCulture(key, culture); // null or empty if not found
            bool isNotLocalized = (localized == null || localized == string.Empty);

            if (isNotLocalized && resourceManager.LocalizationMode == LocalizationNotFoundMode.KeyName)
            {
                localized = key;
            }
            else if (isNotLocalized && resourceManager.LocalizationMode == LocalizationNotFoundMode.Empty)
            {
                localized = string.Empty;
            }
            else if (isNotLocalized)
            {
                // The English check uses the global current culture, not the culture argument.
                // With current culture de-DE and mode FallbackToEnglish, a missing German text is
                // read from the invariant set and a warning is logged. With en-US the
                // missing-translation prefix plus the key is returned instead.
                if (EnglishFallbackRequiredFor(resourceManager.LocalizationMode) && !Culture.Instance.UsesEnglishLocalization())
                {
                    // fall back to EN
                    localized = resourceManager.GetEnglishStringFor(key);

                    if (resourceManager.LocalizationMode != LocalizationNotFoundMode.SilentFallbackToEnglish)
                    {
                        LocalizationLogger.Instance.LogFallbackTranslationError(key);
                    };
                }
                else
                {
                    // use special missing translation string in actual language
                    localized = (MissingTranslationString + key);
                    LocalizationLogger.Instance.LogMissingTranslationError(key, culture);
                }
            }

            // A null text stays null, because ParseNewLines passes null through unchanged.
            return localized.ParseNewLines();  
        }

        /// <summary>
        /// fallback only possible in source ResourceManager locale
        /// </summary>
        private bool EnglishFallbackRequiredFor(LocalizationNotFoundMode notFoundMode)
        {
            switch (notFoundMode)
            {
                case LocalizationNotFoundMode.FallbackToEnglish:
                case LocalizationNotFoundMode.SilentFallbackToEnglish:
                    return true;
            }
            return false;
        }
        protected IExtendedResourceManager _mainResourceManager;

        public string NoLocalizationKey { get; } = "Application.Message.Error.MissingTranslation.FullKey";
        public string NoLocAvailableEnglish { get; } = "No localization available for: ";
        public string MissingTranslationString
        {
            get
            {             
                var noLocMissingInCurrentLang = _mainResourceManager?.GetCurrentLanguageStringFor(NoLocalizationKey);
                // If the main resources give " Missing: " in the current language, the prefix
                // becomes "Missing: " with one trailing space. With no main manager or an empty
                // text, the English default is used.
                return !string.IsNullOrEmpty(noLocMissingInCurrentLang) ? (noLocMissingInCurrentLang.Trim() + " ") : NoLocAvailableEnglish;
            }
        }
        public static string MissingKeyString => "Missing localization key: ";
    }
}
