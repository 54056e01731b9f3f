/*
 * Starts the application in a fixed order. The static constructor runs once, before OnStartup. It
 * loads appsettings.json into Settings, registers the SQLite provider, and builds the release info
 * from the version string. It then shows a splash screen and hands its manager to MainViewHelper,
 * so AppInitializer and OnStartup can change its status text. OnStartup parses the command line
 * into the WorkSpace singleton, then sets the language, checks the working folder, and initialises
 * object types, the workspace, the controller manager and the config migration engine. OnExit
 * stops that engine again.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Windows;

using DevExpress.Mvvm;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.XtraEditors;

using Microsoft.Extensions.Configuration;

using ResourceLoader;

using FENTATIA.Events;
using FENTATIA.IDE.CmdLineOptions;
using FENTATIA.Model.ConfigMigration;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Settings;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Upgrade;
using FENTATIA.UI.MainView;

namespace FENTATIA.IDE
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Built once in the static constructor. It fills the splash subtitle and is handed to
        /// WorkSpace.CreateServerUpgrade in OnStartup.
        /// </summary>
        private static ToolRelease _release;

        /// <summary>
        /// Until OnStartup parses the arguments, this holds the CmdLineOptions defaults. For
        /// example, IsTestAutomation is false and Feature0123 is true.
        /// </summary>
        public static CmdLineOptions.CmdLineOptions CmdLineOptions { get; private set; } = new CmdLineOptions.CmdLineOptions();

        static App()
        {
            // appsettings.json is read beside the program, wherever it is started from.
            var configuration = new ConfigurationBuilder()
                .SetBasePath(AppContext.BaseDirectory)
                .AddJsonFile("appsettings.json")
                .Build();

            // Both sections must be bound before SetupSettings, because ToolRelease below reads
            // Settings.Application.FullVersionString.
            var applicationSettings = configuration.GetSection("AppSettings").Get<SettingsApplication>();
            var defaultSettings = configuration.GetSection("DefaultSettings").Get<SettingsDefault>();
            Settings.SetupSettings(applicationSettings, defaultSettings);

            DbProviderFactory sqliteFactory = SQLiteFactory.Instance;
            // Registering under the invariant name "System.Data.SQLite" lets other code get this
            // factory from DbProviderFactories by that name.
            DbProviderFactories.RegisterFactory("System.Data.SQLite", sqliteFactory);

            _release = new ToolRelease(Settings.Application.FullVersionString);

            var splashScreenManager = SplashScreenManager.Create(() => new UI.MainView.SplashScreenCalmeto.SplashScreenCalmeto(), new DXSplashScreenViewModel
            {
                IsIndeterminate = true,
                Status = "Starting...",
                Title = "UWP",
                Subtitle = _release.MainTxt + " " + _release.DateTxt,
                Logo = new Uri("pack://application:,,,/Images/UWP_Splash.png", UriKind.RelativeOrAbsolute)
            });
            // The manager is registered right after showing, before AppInitializer runs, because
            // AppInitializer's runtime path updates the splash status through MainViewHelper.
            splashScreenManager.ShowOnStartup(true);
            MainViewHelper.SetSplashScreenManager(splashScreenManager);

            // InitializeApp is guarded by a static flag, so later calls, including the
            // AppInitializer constructor, do nothing.
            AppInitializer.InitializeApp();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            WindowsFormsSettings.UseUIAutomation = DefaultBoolean.True;
            WorkSpace.ClearWorkingFolderUpgrader();

            // Environment.GetCommandLineArgs puts the executable path first. Mono.Options returns
            // arguments it does not recognise instead of applying them.
            CmdLineOptions.ParseArgs(Environment.GetCommandLineArgs());

            // The parsed options are copied onto WorkSpace before any workspace step below, so
            // those steps already see debug, test and SFTP settings.
            WorkSpace.CmdTestAutomation = CmdLineOptions.IsTestAutomation;
            WorkSpace.CmdDebugMode = CmdLineOptions.DebugMode;
            WorkSpace.CmdTestMode = CmdLineOptions.TestMode;
            WorkSpace.CmdUpgraderEnabled = CmdLineOptions.UpgraderEnabled;
            WorkSpace.CmdCntrlIp = CmdLineOptions.ControllerIpAddress;
            WorkSpace.CmdOpenFile = CmdLineOptions.OpenFile;
            ClearAutogalroTiaventsHelper.IsEnabled = CmdLineOptions.IsTestAutomation;
            Culture.Instance.ViewMode = CmdLineOptions.LocalizationViewMode;
            WorkSpace.CmdSftpHostname = CmdLineOptions.SftpHostname;
            WorkSpace.CmdSftpUserName = CmdLineOptions.SftpUserName;
            WorkSpace.CmdSftpPassword = CmdLineOptions.SftpPassword;
            WorkSpace.CmdSftpDirectory = CmdLineOptions.SftpDirectory;
            WorkSpace.CmdEnableSecurePasswords = CmdLineOptions.EnableSecurePasswords;
            WorkSpace.CmdFeature0123 = CmdLineOptions.Feature0123;
            WorkSpace.CmdFeature0124 = CmdLineOptions.Feature0124;

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingToolVersion.ToString());
            WorkSpace.CreateServerUpgrade(_release);

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingToolVersion.ToString());
            // If the stored language is null, empty or "Default", it falls back to "English". So
            // "Default" becomes English, while "German" is passed on unchanged.
            string language = Model.WorkSpace.WorkSpace.Instance.GetToolSettings().Language;
            if (string.IsNullOrEmpty(language) || language == "Default")
                language = "English";
            Culture.Instance.ChangeLanguage(language);

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.CheckingWorkingFolder.ToString());
            WorkSpace.CheckWorkingFolder();

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.CreatingObjectsInfo.ToString());
            UI.ObjectTypeManager.Instance.Init();

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.CreatingWorkspace.ToString());
            // The workspace is initialised only after object types exist and the working folder
            // has been checked.
            WorkSpace.InitWorkSpace();

            MainViewHelper.UpdateSplashScreenManager(Localization.Keys.SplashScreen.InitializingCommunicationManager.ToString());
            CurrentCtrlManager.Init();
            // Starts the local dispatcher and the search for peer tools to migrate configurations to.
            ConfigMigrationModel.Instance.StartConfigMigrationEngine();

            // Called last, so Startup handlers and the main window find the workspace and
            // controller manager already initialised.
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Stopped before base.OnExit, so the migration engine ends while the application is
            // still shutting down.
            ConfigMigrationModel.Instance.StopConfigMigrationEngine();
            base.OnExit(e);
        }

        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Shadows the WorkSpace type name, so calls such as WorkSpace.CheckWorkingFolder() go to
        /// the singleton instance.
        /// </summary>
        private static Model.WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;

        /// <summary>
        /// An instance property, unlike the static helpers above. It is only used from OnStartup.
        /// </summary>
        private ICtrlManager CurrentCtrlManager => CtrlManager.Instance;
    }
}
