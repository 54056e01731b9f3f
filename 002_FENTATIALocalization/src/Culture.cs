/*
 * Keeps one shared localization state, made up of culture, view mode and missing-translation mode,
 * and turns keys into display strings. A static constructor creates the instance and resource
 * manager, then mirrors ResourceLoader's culture object, copying its culture and view mode now and
 * on each of its changes. Every effective change raises PropertyChanged with an empty name so
 * bound views refresh. LocalizeKey picks the output by ViewMode; the indexer lets bindings look up
 * a key by its full name, and the postfix methods read related resources for tooltips and symbols.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using FENTATIA.Localization.Keys;
using FENTATIA.Localization.OldKeys;

namespace FENTATIA.Localization
{
    public class Culture : INotifyPropertyChanged
    {       
        /// <summary>
        /// Assigned once in the static constructor, before the loader handler runs.
        /// </summary>
        static readonly Culture _instance;

        public static Culture Instance
        {
            get { return _instance; }
        }

        /// Initialize ResourceManager
        static readonly MyResourceManager _resourceManager;

        internal static MyResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        /// <summary>
        /// Changing it re-raises the change event, because LocalizeKey output depends on the mode.
        /// </summary>
        ViewMode _viewMode;
        /// <summary>
        /// In ReadOnly TextBlock is recommended to localize in class constructor.
        /// In bindable projects strings will be localized inside class properties through triggers defined in LocalizeSatate class.
        /// When ViewMode is changed all bindable projects are notified for update by LocalizeSatate
        /// </summary>
        public ViewMode ViewMode
        {
            get { return _viewMode; }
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
        /// Read by the resource manager when a translation is missing; a change also notifies
        /// listeners so they re-read strings.
        /// </summary>
        LocalizationNotFoundMode _localizationNotFoundMode;
        public LocalizationNotFoundMode LocalizationNotFoundMode
        {
            get { return _localizationNotFoundMode; }
            set
            {
                if (_localizationNotFoundMode != value)
                {
                    _localizationNotFoundMode = value;
                    NotifyLanguageChange();
                }
            }
        }
        /// <summary>
        /// Starts from the culture of the thread that first touches the class.
        /// </summary>
        CultureInfo _currentCulture = CultureInfo.CurrentCulture;
        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            internal set
            {
                // Equality check keeps a repeated assignment from raising a needless refresh.
                if (!_currentCulture.Equals(value))
                {
                    _currentCulture = value;
                    NotifyLanguageChange();
                }
            }
        }

        /// <summary>
        /// Used when changing language manually from language menus
        /// </summary>
        /// <param name="newLanguage">See global.InputLanguages</param>
        public void ChangeLanguage(string newLanguage)
        {
            CultureInfo culture = null;
            // Names not listed, like "Default", leave culture null, so nothing changes.
            // "Nederlands" and "Dutch" both map to nl-NL.
            switch (newLanguage)
            {
                case "English":
                    culture = new CultureInfo("En-US");
                    break;
                case "Deutsch":
                    culture = new CultureInfo("de-DE");
                    break;
                case "Italiano":
                    culture = new CultureInfo("it-IT");
                    break;
                case "Francais":
                    culture = new CultureInfo("fr-FR");
                    break;
                case "Nederlands":
                    culture = new CultureInfo("nl-NL");
                    break;
                case "Espanol":
                    culture = new CultureInfo("es-ES");
                    break;
                case "Dansk":
                    culture = new CultureInfo("da-DK");
                    break;
                case "Svensk":
                    culture = new CultureInfo("sv-SE");
                    break;
                case "Suomi":
                    culture = new CultureInfo("fi-FI");
                    break;
                case "Norsk":
                    culture = new CultureInfo("nb-NO");
                    break;
                case "Greek":
                    culture = new CultureInfo("el-GR");
                    break;
                case "Russian":
                    culture = new CultureInfo("ru-RU");
                    break;
                case "Polish":
                    culture = new CultureInfo("pl-PL");
                    break;
                case "Dutch":
                    culture = new CultureInfo("nl-NL");
                    break;
                case "Persian":
                    culture = new CultureInfo("fa-IR");
                    break;
                case "TraditionalChinese":
                    culture = new CultureInfo("zh-TW");
                    break;
                case "SimplifiedChinese":
                    culture = new CultureInfo("zh-Hans");
                    break;
                case "Portuguese":
                    culture = new CultureInfo("pt-PT");
                    break;
                case "Slovak":
                    culture = new CultureInfo("sk-SK");
                    break;
                case "Czech":
                    culture = new CultureInfo("cs-CZ");
                    break;
                case "Default":
                    culture = null;
                    break;
            }
            // Only the calling thread's culture and UI culture are changed; setting CurrentCulture
            // afterwards raises the change event.
            if (culture != null && !culture.Equals(CurrentCulture))
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                CurrentCulture = culture;
            }
        }

        private Culture()
        {
            _viewMode = ViewMode.Default;
            // Until the loader mirror runs, missing translations fall back to English without a
            // log warning.
            _localizationNotFoundMode = LocalizationNotFoundMode.SilentFallbackToEnglish;
        }

        private void NotifyLanguageChange()
        {
            if (PropertyChanged != null)
            {
                // An empty property name tells listeners that every property, the indexer
                // included, may have changed.
                PropertyChanged(this, new PropertyChangedEventArgs(String.Empty));
            }
        }
        /// <summary>
        /// Instance and resource manager must exist before the handler runs, since it writes to
        /// _instance and lookups use the manager.
        /// </summary>
        static Culture()
        {
            _instance = new Culture();
            _resourceManager = new MyResourceManager();

            // The programs set language and view mode on ResourceLoader's culture; these keys follow it.
            var loaderCulture = ResourceLoader.Culture.Instance;
            // Both values are copied on any loader change, whatever property changed; the property
            // setters ignore values that are already equal.
            PropertyChangedEventHandler follow = (s, e) =>
            {
                _instance.CurrentCulture = loaderCulture.CurrentCulture;
                // The enum cast maps by numeric value, so both ViewMode types need matching
                // members.
                _instance.ViewMode = (ViewMode)loaderCulture.ViewMode;
            };
            ((INotifyPropertyChanged)loaderCulture).PropertyChanged += follow;
            // Called once directly so the initial state matches the loader before any change
            // occurs.
            follow(null, null);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string this[string key]
        {
            get
            {
                // Drops everything up to the first ':', e.g. "Loc:Menu.File" becomes "Menu.File";
                // with no ':' IndexOf is -1 and the whole key is kept.
                key = key.Substring(key.IndexOf(':') + 1);
                // Linear scan over all known keys by FullKey.
                var baseKey = BaseKey.AllKeys.FirstOrDefault(x => x.FullKey == key);
                if (baseKey == null)
                    return ResourceManager.MissingTranslationString + key;
                return Instance.LocalizeKey(baseKey);
            }
        }

        /// <summary>
        /// Any exception from the resource manager becomes null, so callers get null rather than a
        /// throw.
        /// </summary>
        string InnerLocalizeKey(string key, CultureInfo culture = null)
        {
            try
            {
                return _resourceManager.GetString(key, culture ?? CurrentCulture);
            }
            catch
            {
                return null;
            }
        }

        public string LocalizeKey(BaseKey key, CultureInfo culture = null)
        {
            switch (ViewMode)
            {
                case ViewMode.FullKeys:
                    return key.FullKey;
                // Keeps the last two dot-separated segments: for "A.B.C.D" the searches give 5
                // then 3, so the result is "C.D"; for "A.B" the second search gives -1 and the
                // full key is returned.
                case ViewMode.LastPart:
                    {
                        var res = key.FullKey;
                        var pointIndex = res.Length;
                        for (var i = 0; i < 2; i++)
                        {
                            pointIndex = res.LastIndexOf('.', pointIndex - 1);
                        }
                        if (pointIndex > 0)
                            res = res.Substring(pointIndex + 1);
                        return res;
                    }
                case ViewMode.OldKeys:
                    // Uses the last key in the link chain, turning "X.Y" into "X_Y".
                    return key.LastLinkedKey.FullKey.Replace('.', '_');
                default:
                    {
                        // String keys carry their own text and skip resource lookup.
                        var stringKey = key as BaseStringKey;
                        if (stringKey != null)
                        {
                            return stringKey.OutputString;
                        }
                        if (key == BaseKey.Empty)
                        {
                            return string.Empty;
                        }
                        // The resource name comes from the last linked key, so a linked key
                        // resolves through its final target.
                        string name = key.LastLinkedKey.AutoLocalizationHelperKey();
                        return InnerLocalizeKey(name, culture);
                    }
            }
        }


        /// <summary>
        /// Localize additional message used as tooltip. A specific key is necessary for avoiding a string repetition.
        /// </summary>
        /// <param name="key">Your pointer to UI object.</param>
        /// <param name="culture">Override current culture settings.</param>        
        /// <returns>Localization or missing translation key.</returns>
        public string LocalizeTooltip(BaseKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_tltp", culture);
        }

        public string LocalizeSymbol(BaseKey key, CultureInfo culture = null)
        {
            return LocalizeWithPostfix(key, "_Symbol", culture);
        }

        /// <summary>
        /// Builds the resource name as the key's helper name plus the postfix, e.g. name + "_tltp".
        /// ViewMode is not applied here, so these lookups always read resources.
        /// </summary>
        public string LocalizeWithPostfix(BaseKey key, string postfix, CultureInfo culture = null)
        {
            string name = key.LastLinkedKey.AutoLocalizationHelperKey() + postfix;
            return InnerLocalizeKey(name, culture);
        }
    }
}
