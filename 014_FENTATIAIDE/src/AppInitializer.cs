/*
 * Loads localization and web help resources and applies the visual theme, at most once per
 * process. InitializeApp sets a static flag before doing any work. In the designer it loads only
 * localization strings. At runtime it loads localization, web help and the theme in that order,
 * updating the splash status before each step. That relies on App's static constructor having
 * registered the splash manager first.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;

using DevExpress.Xpf.Core.Native;

using ResourceLoader;

using FENTATIA.Events;
using FENTATIA.UI.MainView;

namespace FENTATIA.IDE
{
    internal class AppInitializer
    {
        /// <summary>
        /// Set before the work starts, so a repeated call returns even if the first one threw
        /// partway through.
        /// </summary>
        private static bool _initDone = false;

        /// <summary>
        /// Creating an instance runs the same guarded initialization, so it has no effect once App
        /// has already initialised.
        /// </summary>
        public AppInitializer()
        {
            AppInitializer.InitializeApp();
        }

        public static void InitializeApp()
        {
            if(_initDone == true)
                return;

            _initDone = true;

            // The designer skips the splash updates, web help and theme, and loads only strings.
            if (ViewModelBase.IsInDesignMode)
            {
                OnInitializeInDesignMode();
                return;
            }

            OnInitializeInRuntime();
        }

        private static void OnInitializeInDesignMode()
        {
            LoadLocalizationResources();
        }

        private static void OnInitializeInRuntime()
        {
            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingLocalization.ToString());
            LoadLocalizationResources();

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingWebHelp.ToString());
            LoadWebHelpResources();

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingTheme.ToString());
            SetupVisualTheme();
        }

        private static void LoadLocalizationResources()
        {
            // Missing localization keys show their key name, and this assembly is registered as
            // the main resource assembly.
            AssemblyResources.From("UWP.Localization")
                .SetKeyNamespace("FENTATIA.Localization.Keys")
                .SetResourceFile("Localizations.resx")
                .SetLocalizationMode(LocalizationNotFoundMode.KeyName)
                .SetAsMainAssembly()
                .Load();
        }

        private static void LoadWebHelpResources()
        {
            // A missing web help link resolves to an empty value rather than to its key.
            AssemblyResources.From("UWP.WebHelp")
                .SetResourceFile("WebHelp.resx")
                .SetKeyNamespace("FENTATIA.WebHelp.Links")
                .SetLocalizationMode(LocalizationNotFoundMode.Empty)
                .Load();
        }
        private static void SetupVisualTheme()
        {
            // The theme must be registered before its name is assigned, and
            // UpdateApplicationThemeName then applies it to open windows.
            Theme.RegisterTheme(new Theme("CalmetoRed"){AssemblyName = "DevExpress.Xpf.Themes.CalmetoRed.v26.1"});
            ApplicationThemeHelper.ApplicationThemeName = "CalmetoRed";
            ApplicationThemeHelper.UpdateApplicationThemeName();
        }
    }
}
