/*
 * Holds the application's current culture and view mode as a lazily created singleton and turns
 * resource keys into display strings. A key goes through LocalizeWithPostfix, where a special view
 * mode or special key can answer first. Otherwise the linked-key chain is followed and the text is
 * read from ResxLoader under the key's namespace. Changing the language or view mode raises
 * PropertyChanged with an empty property name, so bound views re-read every indexer value.
 * Language names are matched against a fixed table of display names.
 */
using ResourceLoader.Interfaces;
using ResourceLoader.Keys;

using System.Globalization;
using System.Threading;

namespace ResourceLoader
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class Culture : ICulture, INotifyPropertyChanged
    {
        private static ICulture _instance = null;

        public static ICulture Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Culture();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Replaces the singleton, so later Instance reads return the given object.
        /// </summary>
        internal static void SetTestingInstance(ICulture newInstance)
        {
            _instance = newInstance;
        }

        private ViewMode _viewMode;
        public ViewMode ViewMode
        {
            get
            {
                return _viewMode;
            }
            set
            {
                if (_viewMode != value)
                {
                    _viewMode = value;
                    NotifyLanguageChange();
                }
            }
        }

        /// <summary>
        /// Captured from the process culture when the instance is built and changed afterwards
        /// through ChangeLanguage.
        /// </summary>
        private CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        public CultureInfo CurrentCulture
        {
            get
            {
                return _currentCulture;
            }
            internal set
            {
                if (!_currentCulture.Equals(value))
                {
                    _currentCulture = value;
                    NotifyLanguageChange();
                }
            }
        }

        /// <summary>
        /// Names are matched case-insensitively via ToTitleCase, so "english" and "ENGLISH" both
        /// become "en-US". An unknown name, or the culture already current, leaves everything
        /// unchanged and raises no event. Only the calling thread's cultures are set.
        /// </summary>
        public void ChangeLanguage(string newLanguage)
        {
            var cultureInfo = CultureFromLanguage(newLanguage);
            if (cultureInfo == null || cultureInfo.Equals(CurrentCulture))
            {
                return;
            }

            Thread.CurrentThread.CurrentCulture = cultureInfo;
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            CurrentCulture = cultureInfo;
        }

        private static CultureInfo CultureFromLanguage(string language)
        {
            language = language.ToTitleCase();
            if (_languagesMap.ContainsKey(language))
            {
                language = _languagesMap[language];
                return new CultureInfo(language);
            }

            // Not found
            return null;
        }
        protected Culture() {
            _viewMode = ViewMode.Default;
        }  

        private void NotifyLanguageChange()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty)); // updates all the bindings
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public string this[string key]
        {
            get
            {
                // Drops everything up to the first colon, so "Keys:App.Menu.Save" becomes
                // "App.Menu.Save"; a key without a colon stays whole because IndexOf gives -1. An
                // unknown key returns the missing-translation text followed by the key.
                key = key.Substring(key.IndexOf(':') + 1);

                var resourceKey = AllKey.Instance.SearchFullKey(key, nullResultIfMissing: true);
                if (resourceKey == null)
                {
                    return ResxLoader.Instance.MissingTranslationString + key;
                }

                return LocalizeKey(resourceKey);
            }
        }

        public string LocalizeKey(IResourceKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, null, culture);
        }
        public string LocalizeTooltip(IResourceKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_tltp", culture);
        }
        public string LocalizeSymbol(IResourceKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_Symbol", culture);
        }

        /// <summary>
        /// Order matters: view-mode output and special keys win over resource lookups, and only
        /// then is the link chain followed, so the text comes from the last linked key's namespace.
        /// With postfix "_tltp", key "App.Menu.Save" is looked up as "App.Menu.Save_tltp".
        /// </summary>
        public string LocalizeWithPostfix(IResourceKey key, string postfix, CultureInfo culture = null)
        {
            var specialString = LocalizeSpecialViewMode(key);
            if (specialString != null)
            {
                return specialString;
            }

            specialString = LocalizeSpecialKey(key);
            if (specialString != null)
            {
                return specialString;
            }

            key = key.LastLinkedKey();

            var searchKey = (postfix != null) ? key.FullKey + postfix : key.FullKey;
            string localizedStr = LocalizeKeyFromResx(key.Namespace, searchKey, culture);

            return localizedStr;
        }

        #region Special localizations

        protected string LocalizeSpecialViewMode(IResourceKey key)
        {
            switch (ViewMode)
            {
                case ViewMode.FullKeys:
                    {
                        return key.FullKey;
                    }
                // Keeps the last two segments, so "App.Menu.Save" shows as "Menu.Save".
                case ViewMode.LastPart:
                    {
                        IEnumerable<string> parts = key.FullKey.Split('.');
                        parts = parts.Reverse().Take(2);
                        return string.Join(".", parts.Reverse());
                    }
                case ViewMode.OldKeys:
                    {
                        // Shows the last linked key with underscores, so "App.Menu.Save" appears
                        // as "App_Menu_Save".
                        return key.LastLinkedKey().FullKey.Replace('.', '_');
                    }
            }
            // The default view mode gives null here so the normal lookup continues.
            return null;
        }

        protected string LocalizeSpecialKey(IResourceKey key)
        {
            if (key is StringKey stringKey)
            {
                return stringKey.OutputString;
            }

            if (key == Key.Empty)
            {
                return string.Empty;
            }

            return null;
        }

        /// <summary>
        /// Exceptions from the lookup, such as a missing manifest resource, become null instead of
        /// reaching callers.
        /// </summary>
        protected string LocalizeKeyFromResx(string _namespace, string key, CultureInfo culture = null)
        {
            try
            {
                return ResxLoader.Instance.GetString(_namespace, key, culture);
            }
            catch
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// The "Default" entry is fixed to the process culture name when the type is initialized,
        /// not at each lookup.
        /// </summary>
        private static Dictionary<string, string> _languagesMap = new Dictionary<string, string>
        {
            {"Default", CultureInfo.CurrentCulture.Name},
            {"English", "en-US"},
            {"Deutsch", "de-DE"},
            {"Italiano", "it-IT"},
            {"Francais","fr-FR"},
            {"Espanol", "es-ES"},
            {"Dansk", "da-DK"}
        };

    }
}
