/*
 * Prepares process-wide state before the first window opens. The static constructor creates the
 * option, connection and feature-flag objects. OnStartup then removes leftover temp folders and
 * parses the command line into those objects. It records the running version in the configuration
 * model, initialises the message factories and model singletons, and copies the command-line modes
 * into the installation, workspace and localization singletons. Only after the saved language is
 * applied does it call the base OnStartup.
 */
using System;
using System.Windows;
using FENTATIA.Model.Reactive;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using FENTATIA.CmdLineOptions;
using FENTATIA.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CheckUpdate;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Relationships;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.Tasks;
using FENTATIA.Events;
using DevExpress.Xpf.Core;

namespace SxTOOL
{
    public partial class App
    {
        private static ConnectionSettings _connectionSettings;
        private static FeatureFlags _featureFlags;
        private IEventService EvtService => FactoryEventService.GetEventService();

        public static CmdLineOptions CmdLineOptions { get; private set; }

        static App()
        {
            CmdLineOptions = new CmdLineOptions();
            _connectionSettings = new ConnectionSettings();
            _featureFlags = new FeatureFlags();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            //  Clean up previos sessions from UWP Tool Upgrade.
            DirectoryInfo info = new DirectoryInfo(Path.GetTempPath());
            // GetTempPath returns a path that ends in a directory separator, so plain
            // concatenation names a subfolder of the temp directory.
            string tempFolder = info.ToString() + "UWPToolUpgrader";
            string checkFolder = info.ToString() + "CheckUwpTool";

            // Recursive deletes. A locked file left by a still-running process throws here, and
            // the cleanup is then skipped.
            try
            {
                if (Directory.Exists(tempFolder))
                    Directory.Delete(tempFolder, true);
                if (Directory.Exists(checkFolder))
                    Directory.Delete(checkFolder, true);
            }
            catch (IOException)
            {
            }

            // ProductVersion is read from the version resource of the executing assembly's file on
            // disk.
            var appVer = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            // This is null when the key is absent from app settings, and it is passed on unchanged
            // to UpdateFrom.
            var buildDateString = ConfigurationManager.AppSettings["BuildDateString"];
            
            // Parsing has to come before both Build calls and the flag copies below, otherwise
            // they read the unparsed object created in the static constructor.
            CmdLineOptions.ParseArgs(Environment.GetCommandLineArgs());
            _connectionSettings.Build(CmdLineOptions);
            _featureFlags.Build(CmdLineOptions);

            ConfigurationModel cfgModel = ConfigurationModel.Instance;

            // Stores the version string, the UWP3TOOL type fixed by ToolVersionManager and the
            // build date before a new configuration is created.
            cfgModel.CurrentToolVersion.UpdateFrom(appVer, ToolVersionManager.Instance.CurrentToolType, buildDateString);
            cfgModel.SetStartUpUwp3VersionInfo();
            cfgModel.CreateNewConfiguration();

            // The controller's JSON requests are built by these factories, as the controller manager sets them up.
            LiveMessageFactory.Instance.Init(null);
            TaskMessageFactory.Instance.Init(null);
            DisasterRecoveryMessageFactory.Instance.Init(null);
            TasksHolder.Instance.Init();
            RelationshipManager.Instance.Init();
            ClearAutogalroTiaventsHelper.IsEnabled = CmdLineOptions.IsTestAutomation;
            // The debug and test modes set here are later read by the MainViewViewModel
            // constructor to show the debug panel and set IsTestMode.
            Installation.GetInstance().IsDebugMode = CmdLineOptions.DebugMode;
            FENTATIA.Model.WorkSpace.WorkSpace.Instance.CmdDebugMode = CmdLineOptions.DebugMode;
            Installation.GetInstance().IsTestMode = CmdLineOptions.TestMode;
            FENTATIA.Localization.Culture.Instance.ViewMode = CmdLineOptions.LocalizationViewMode;
            FENTATIA.Localization.Culture.Instance.LocalizationNotFoundMode = CmdLineOptions.KeyNotFoundMode;
            FENTATIA.Localization.Culture.Instance.LocalizationNotFoundMode = FENTATIA.Localization.LocalizationNotFoundMode.DisplayAsMessageLocalized;
            ReactiveCollector.Instance.Start();

            // The language is the one the tool saved in its settings.
            var language = FENTATIA.Model.WorkSpace.WorkSpace.Instance.GetToolSettings().Language;
            FENTATIA.Localization.Culture.Instance.ChangeLanguage(language);

            // Base OnStartup raises the Startup event, so any Startup handlers run only after all
            // the setup above.
            base.OnStartup(e);
        }

        /// <summary>
        /// Startup event handler that hands the theme name update to the DevExpress helper.
        /// </summary>
        private void OnAppStartup_UpdateThemeName(object sender, StartupEventArgs e)
        {
            ApplicationThemeHelper.UpdateApplicationThemeName();
        }
    }
}
