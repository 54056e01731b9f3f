/*
 * Logs localization problems through NLog. Both the singleton and the logger are created lazily on
 * first use and can be replaced for tests. Each method returns at once for a null or empty key.
 * The fallback method writes a warning naming the current and fallback languages by their
 * upper-cased three-letter ISO codes.
 */
namespace ResourceLoader
{
    using Interfaces;

    using NLog;

    using System.Globalization;

    internal class LocalizationLogger : ILocalizationLogger
    {
        private static ILocalizationLogger _instance;
        private static ILogger _logger;

        public static ILocalizationLogger Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LocalizationLogger();
                }
                return _instance;
            }
        }
        internal static void SetTestingInstance(ILocalizationLogger newInstance)
        {
            _instance = newInstance;
        }

        public static ILogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = LogManager.GetCurrentClassLogger();
                }
                return _logger;
            }
        }
        internal static void SetTestingLogger(ILogger newInstance)
        {
            _logger = newInstance;
        }

        public void LogMissingKeyError(string keyStr)
        {
            if (string.IsNullOrEmpty(keyStr))
            {
                return;
            }
        }
        public void LogMissingTranslationError(string keyStr, CultureInfo culture = null)
        {
            if (string.IsNullOrEmpty(keyStr))
            {
                return;
            }
            culture = culture ?? Culture.Instance.CurrentCulture;
        }

        public void LogFallbackTranslationError(string keyStr)
        {
            if (string.IsNullOrEmpty(keyStr))
            {
                return;
            }

            var currentLan = Culture.Instance.CurrentCulture.ThreeLetterISOLanguageName.ToUpper();

            var enUS = new CultureInfo("En-US");
            var englanFallback = enUS.ThreeLetterISOLanguageName.ToUpper();
            // With current culture de-DE the message reads "DEU localization missing for key:
            // App.Menu.Save -> automatic fallback to ENG".
            var msg = $"{currentLan} localization missing for key: {keyStr} -> automatic fallback to {englanFallback}";
            Logger.Warn(msg);
        }
    }
}
