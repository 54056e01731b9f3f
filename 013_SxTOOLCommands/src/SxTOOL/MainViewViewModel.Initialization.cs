/*
 * Builds the main window view model's initial state. The constructor subscribes to event-service
 * topics and creates the localized text holder. It loads recent files, controller address,
 * download options and window geometry from user settings, then sets up commands and panel
 * visibility. It also hooks property-change handlers on the installation, document and context
 * singletons, and starts a five-second timer that refreshes the update-tool command. SetupLayout
 * keeps the designed docking layout in memory before applying a saved user layout.
 * CreateNewListItems puts a newly opened file at the front of the recent list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Localization;
using FENTATIA.Localization.ImageExtensions;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CheckUpdate;
using FENTATIA.Model.Management.Common.Events.Import.Devices.ModBus;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Events;
using FENTATIA.IO.Events;

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Copies the installation's reminder flag into the bound property; the timer handler below
        /// writes the same property from CheckUpdateHelper, so whichever runs last decides the
        /// value.
        /// </summary>
        private void RaiseVisibilityUpdateUwpTool()
        {
            UpdateUwpToolCommandIsVisible = CurrInstallation.GetRemindUpdateUwpTool;
        }

        /// <summary>
        /// Raising PropertyChanged makes bindings read each command property again, so the add,
        /// switch-to-configuration 1 to 10 and send commands refresh together; a command not named
        /// here is not refreshed by this call.
        /// </summary>
        internal void RaiseExecuteConfigurationCommand()
        {
            OnPropertyChanged("ExecuteAddNewConfigurationCommand");
            OnPropertyChanged("ExecuteSwitchToConfiguration1Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration2Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration3Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration4Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration5Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration6Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration7Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration8Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration9Command");
            OnPropertyChanged("ExecuteSwitchToConfiguration10Command");
            OnPropertyChanged("ExecuteSendConfigurationToControllerCommand");
        }

        /// <summary>
        /// Recent files come from ten fixed settings slots. An empty slot is skipped but the others
        /// keep their slot number, so with slot 2 empty the list shows 1, 3, 4. Each slot is
        /// checked first, so GetRecentItem never returns null here.
        /// </summary>
        private void InitDefaultSettingsData()
        {
            RecentItems = new AsyncObservableCollection<RecentItem>();

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile1))
            {
                RecentItems.Add(GetRecentItem(1, Properties.Settings.Default.RecentFile1));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile2))
            {
                RecentItems.Add(GetRecentItem(2, Properties.Settings.Default.RecentFile2));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile3))
            {
                RecentItems.Add(GetRecentItem(3, Properties.Settings.Default.RecentFile3));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile4))
            {
                RecentItems.Add(GetRecentItem(4, Properties.Settings.Default.RecentFile4));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile5))
            {
                RecentItems.Add(GetRecentItem(5, Properties.Settings.Default.RecentFile5));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile6))
            {
                RecentItems.Add(GetRecentItem(6, Properties.Settings.Default.RecentFile6));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile7))
            {
                RecentItems.Add(GetRecentItem(7, Properties.Settings.Default.RecentFile7));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile8))
            {
                RecentItems.Add(GetRecentItem(8, Properties.Settings.Default.RecentFile8));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile9))
            {
                RecentItems.Add(GetRecentItem(9, Properties.Settings.Default.RecentFile9));
            }

            if (!string.IsNullOrEmpty(Properties.Settings.Default.RecentFile10))
            {
                RecentItems.Add(GetRecentItem(10, Properties.Settings.Default.RecentFile10));
            }

            // Restores the last controller address and the wired, wireless and
            // forced-reprogramming download choices into the installation singleton.
            ControllerIpAddress = Properties.Settings.Default.UwpIp;

            CurrInstallation.WiredDownload = Properties.Settings.Default.WiredDownload;
            CurrInstallation.WirelessDownload = Properties.Settings.Default.WirelessDownload;
            CurrInstallation.ForceReprogramming = Properties.Settings.Default.ForceProgrammingDownload;

            // A saved value that does not name a WindowState member falls back to Maximized
            // instead of failing.
            if (!Enum.TryParse<WindowState>(Properties.Settings.Default.wWindowState, out var windowState))
            {
                windowState = System.Windows.WindowState.Maximized;
            }

            WindowState = windowState;
            Height = Properties.Settings.Default.wHeight;
            Width = Properties.Settings.Default.wWidth;
            Top = Properties.Settings.Default.wLocationX;
            Left = Properties.Settings.Default.wLocationY;
        }

        /// <summary>
        /// The first save captures whatever layout the manager holds when this is called, kept as a
        /// fallback for the customized layout applied afterwards.
        /// </summary>
        internal void SetupLayout(DevExpress.Xpf.Docking.DockLayoutManager layoutManager)
        {
            //option to save the mainLayout previous to customized layout
            LayoutManagerStream = new MemoryStream();
            layoutManager.SaveLayoutToStream(LayoutManagerStream);
            // Rewinds the memory copy so a later restore reads it from the beginning instead of
            // from its end.
            LayoutManagerStream.Seek(0, SeekOrigin.Begin);

            //customized layout
            string userLayoutPath = Path.Combine(CurrInstallation.Document.UserProjectDefaultDirectory, FENTATIA.Model.Helpers.ToolVersionHelper.Instance.GetCustomLayoutName());

            // Without a saved user file the layout captured above stays in effect.
            if (File.Exists(userLayoutPath))
            {
                var readStream = new FileStream(userLayoutPath, FileMode.Open, FileAccess.Read);
                layoutManager.RestoreLayoutFromStream(readStream);
                readStream.Seek(0, SeekOrigin.Begin);
                readStream.Close();
            }
        }

        /// <summary>
        /// Maps a command's full system name to its 32x32 image path. The path is either a fixed
        /// relative path or one derived from a localization key with ToImg32x32. Any name not
        /// listed yields an empty string.
        /// </summary>
        private static string GetLargeGlyph(string infoSystemName)
        {
            switch (infoSystemName)
            {
                case "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController":
                    return "Images/Icons/controller_disconnected-32x32.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered":
                    return FENTATIA.Localization.Keys.Controller.Actions.Discovery.Controller.Modules.ToImg32x32();
                case "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters":
                    return "Images/Icons/index-32x32.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies":
                    return "Images/Icons/parameters-32x32.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave":
                    return FENTATIA.Localization.Keys.Modbus.Actions.Add.Serial.Port1.ToImg32x32();
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave":
                    return FENTATIA.Localization.Keys.Modbus.Actions.Add.Serial.Port2.ToImg32x32();
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx":
                    return "Images/Icons/fxlightwithautomation-32x32.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer":
                    return FENTATIA.Localization.Keys.Controller.Actions.Disable.LiveSignals.ToImg32x32();
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEnableWebServer":
                    return FENTATIA.Localization.Keys.Controller.Actions.Enable.LiveSignals.ToImg32x32();
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController":
                    return "";
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration":
                    return "Images/Icons/add.png";
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic":
                    return "Images/Icons/diagnostic-32x32.png";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Small-image counterpart of GetLargeGlyph using ToImg16x16. The connect and
        /// add-configuration commands return the same image in both lookups, and the lock command
        /// gets the locked icon here.
        /// </summary>
        private static string GetGlyph(string infoSystemName)
        {
            switch (infoSystemName)
            {
                case "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController":
                    return "Images/Icons/controller_disconnected-32x32.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered":
                    return FENTATIA.Localization.Keys.Controller.Actions.Discovery.Controller.Modules.ToImg16x16();
                case "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters":
                    return "Images/Icons/index-16x16.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies":
                    return "Images/Icons/parameters-16x16.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave":
                    return FENTATIA.Localization.Keys.Modbus.Actions.Add.Serial.Port1.ToImg16x16();
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave":
                    return FENTATIA.Localization.Keys.Modbus.Actions.Add.Serial.Port2.ToImg16x16();
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx":
                    return "Images/Icons/fxlightwithautomation-16x16.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer":
                    return FENTATIA.Localization.Keys.Controller.Actions.Disable.LiveSignals.ToImg16x16();
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEnableWebServer":
                    return FENTATIA.Localization.Keys.Controller.Actions.Enable.LiveSignals.ToImg16x16();
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController":
                    return "Images/Icons/locked.png";
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration":
                    return "Images/Icons/add.png";
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic":
                    return "Images/Icons/diagnostic-16x16.png";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The new entry gets Number 1. Existing items follow in their current order, skipping
        /// nulls and any whose PathFileName already appears, and are renumbered from 2 until the
        /// list holds ten. Example: collection A, B, C and opening B gives B 1, A 2, C 3. The input
        /// collection is emptied before returning, so the caller has to refill it from the result.
        /// </summary>
        internal IEnumerable<RecentItem> CreateNewListItems(AsyncObservableCollection<RecentItem> itmCollection, string filePathName, string fileName)
        {
            int idx = 1;

            var rItm = new RecentItem { FileName = fileName, Number = idx, PathFileName = filePathName };

            var newList = new List<RecentItem> { rItm };

            idx++;

            for (var i = 0; i < itmCollection.Count; i++)
            {
                // Once ten entries are collected the remaining items are passed over, so the
                // oldest ones drop off the list.
                if (newList.Count < 10)
                {
                    var item = itmCollection[i];

                    // The path comparison is an exact, case-sensitive string match, so the same
                    // file reached through paths that differ in letter case is kept twice.
                    if (item != null && !newList.Any(r => r.PathFileName.Equals(item.PathFileName)))
                    {
                        // Existing item objects are renumbered in place and reused, not copied.
                        item.Number = idx;

                        newList.Add(itmCollection[i]);

                        idx++;
                    }
                }
            }

            // Clearing comes after the new list holds the reused items, so they survive in the
            // returned list.
            itmCollection.Clear();

            return newList;
        }

        /// <summary>
        /// Returns null for an empty path. Otherwise FileInfo supplies the bare file name and the
        /// full path, with a relative path resolved against the current directory.
        /// </summary>
        private static RecentItem GetRecentItem(int idx, string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
            {
                return null;
            }

            var info = new FileInfo(fullPath);

            return new RecentItem { Number = idx, FileName = info.Name, PathFileName = info.FullName };
        }

        /// <summary>
        /// Inserts a colon into three dots at index numDots minus one: 1 gives ":...", 2 gives
        /// ".:..", 4 gives "...:". Values outside 1 to 4 make Insert throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetDots(int numDots)
        {
            return "...".Insert(numDots - 1, ":");
        }

        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so its handler can set bound properties
        /// directly; the five-second interval sets how often the update command is refreshed.
        /// </summary>
        private readonly DispatcherTimer timer = new DispatcherTimer() { Interval = new TimeSpan(0, 0, 5) };

        /// <summary>
        /// Each setter returns early on an equal value, so PropertyChanged fires only on a real
        /// change.
        /// </summary>
        public class Localization : BaseViewModel
        {
            private ILocalizationKey _controllerBusy;

            public ILocalizationKey ControllerBusy { get => _controllerBusy; set { if (Equals(_controllerBusy, value)) { return; } _controllerBusy = value; OnPropertyChanged("ControllerBusy"); } }

            private string _windowTitle;
            public string WindowTitle
            {
                get => _windowTitle;
                set
                {
                    if (_windowTitle != value)
                    {
                        _windowTitle = value;
                        OnPropertyChanged("WindowTitle");
                    }
                }
            }
        }

        public MainViewViewModel()
        {
            // Configuration events are matched by topic prefix with StartsWith, so every topic
            // under that prefix reaches one handler; the other subscriptions need an exact topic
            // name. The returned ids are kept in fields.
            _configurationEventObserverId = EvtService.Subscribe(OnEventConfigurationProcess, "UWP.Model.Configurations.Events", BaseEventFilter.FilterRules.StartsWith);
            _eventServiceControllerStatusInfoEventModelId = EvtService.Subscribe(OnEventPublished, "UWP.IO.Events.ControllerStatusInfoEventModel", BaseEventFilter.FilterRules.Match);
            _eventServiceControllerConnectionStatusEventModelId = EvtService.Subscribe(OnEventPublished, ControllerConnectionStatusEventModel.Name, BaseEventFilter.FilterRules.Match);
            _eventServiceConfiguredNetworksRepositoryEventModelId = EvtService.Subscribe(OnEventPublished, ConfiguredNetworksRepositoryEventModel.Name, BaseEventFilter.FilterRules.Match);
            _eventServiceDevicesImportModBusId = EvtService.Subscribe(OnDevicesImportModBus, "UWP.Model.Management.Common.Events.Import.Devices.ModBus.ImportCustomDriver", BaseEventFilter.FilterRules.Match);
            _eventServiceWizardSettingsChanged = EvtService.Subscribe(OnEventPublished, "UWP.UI.Wizards.Events.WizardSettingsChanged", BaseEventFilter.FilterRules.Match);
            _eventInstallationCommunicationChanged = EvtService.Subscribe(OnEventPublished, "UWP.Model.Installation.Events.InstallationCommunicationChangedEvent", BaseEventFilter.FilterRules.Match);

            Locals = new Localization();

            Localize();

            ConnectDisconnectToControllerImg = "Images/Icons/controller_disconnected-32x32.png";

            // Settings are loaded before SetupCommands, so commands are created with the recent
            // list and controller address already in place.
            InitDefaultSettingsData();

            ControllerIpAddressIsEnabled = true;

            SetupCommands();

            FunctionPanelVisibility = System.Windows.Visibility.Visible;
            LocationsPanelVisibility = System.Windows.Visibility.Visible;
            ModulesPanelVisibility = System.Windows.Visibility.Visible;
            SignalsPanelVisibility = System.Windows.Visibility.Visible;
            LogsPanelVisibility = System.Windows.Visibility.Visible;

            // The debug panel is shown only when the installation's debug mode, set by
            // App.OnStartup from the command line, is on.
            DebugPanelVisibility = CurrInstallation.IsDebugMode ? Visibility.Visible : Visibility.Collapsed;

            IsTestMode = CurrInstallation.IsTestMode;

            // These handlers attach to process-wide singletons, which keep this view model
            // referenced through their events.
            CurrInstallation.PropertyChanged += OnCurrInstallationPropertyChanged;
            CurrInstallation.Document.PropertyChanged += OnDocumentPropertyChanged;
            Context.PropertyChanged += OnContextPropertyChanged;

            EnableSendConfigurationToControllerFirstTime = false;

            PasswordControllerGlyph = @"pack://application:,,,/SxTOOL;component/Images/Icons/unloked.png";

            // The timer starts last, after all state above has been set.
            timer.Tick += RefreshUpdateUwpToolCommandIsVisible;
            timer.Start();
        }

        /// <summary>
        /// Each tick copies CheckUpdateHelper's UpdateAvailable into the bound property. The timer
        /// stops on the tick where timerCounter passes 12, which from zero is the thirteenth tick,
        /// about 65 seconds after start.
        /// </summary>
        private void RefreshUpdateUwpToolCommandIsVisible(object state, EventArgs e)
        {
            timerCounter++;

            UpdateUwpToolCommandIsVisible = CheckUpdateHelper.Instance.UpdateAvailable;

            if (timerCounter > 12)
            {
                timer.Stop();
            }
        }

        #region Basic Properties
        /// <summary>
        /// Each access fetches the singleton again; CfgModel and ConfigurationModel return the same
        /// instance.
        /// </summary>
        protected static Installation CurrInstallation => Installation.GetInstance();

        protected static ConfigurationModel CfgModel => ConfigurationModel.Instance;

        protected static ContextHelper Context => ContextHelper.GetInstance();

        protected static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        private static IEventService EvtService => FactoryEventService.GetEventService();

        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();

        private ConfigurationSettingsModel ConfigurationSettingsModel => ConfigurationSettingsModel.Instance;

        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The geometry setters skip equal values, so restoring unchanged settings raises no
        /// PropertyChanged; doubles are compared exactly.
        /// </summary>
        public WindowState WindowState { get => _windowState; set { if (_windowState == value) { return; } _windowState = value; OnPropertyChanged("WindowState"); } }

        public double Height { get => _height; set { if (_height == value) { return; } _height = value; OnPropertyChanged("Height"); } }

        public double Width { get => _width; set { if (_width == value) { return; } _width = value; OnPropertyChanged("Width"); } }

        public double Top { get => _top; set { if (_top == value) { return; } _top = value; OnPropertyChanged("Top"); } }

        public double Left { get => _left; set { if (_left == value) { return; } _left = value; OnPropertyChanged("Left"); } }
        #endregion

    }
}
