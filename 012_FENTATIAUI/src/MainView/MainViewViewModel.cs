/*
 * Acts as the main window's view model. The constructor builds the child view models and command
 * objects in a fixed order while updating the splash screen, subscribes to controller and gateway
 * events, and then shows the main panel. Ribbon buttons reach it as command strings, which the
 * *CmdExecute switches turn into file requests on MainPanel, published events, modal dialogs or
 * panel switches. ChangePanel hides every content grid and ribbon and then shows one, keeping
 * _currentPanel and _lastPanel so that a return request can go back. UpdateEnableCommands copies
 * controller state from CtrlManager into status bar items and bound flags, and it runs again on
 * each CtrlData event and each File menu toggle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using static FENTATIA.Common.Used;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Excel;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.GatewayBacnet;
using FENTATIA.UI.GatewayBacnet.Events;
using FENTATIA.UI.GatewayModbus;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainView.Commands;
using FENTATIA.UI.MainView.FlyOut.Psw;
using FENTATIA.UI.MainView.LogMonitor;
using FENTATIA.UI.MainView.RecentFile;
using FENTATIA.UI.MainView.ToolAbout;
using FENTATIA.UI.ModuleManager;
using FENTATIA.UI.MultiProject;
using FENTATIA.UI.Windows.ProfileEditor;
using FENTATIA.UI.Windows.ProjectSettings.Bacnet;
using FENTATIA.UI.Windows.ProjectSettings.Modbus;
using FENTATIA.UI.ReportManager;
using FENTATIA.UI.GatewayModbus.Events;
using ControllerCommand = FENTATIA.UI.MainView.Commands.ControllerCommand;
using FunctionManagerCommand = FENTATIA.UI.MainView.Commands.FunctionManagerCommand;
using Keys = FENTATIA.Localization.Keys;
using LogManager = NLog.LogManager;
using Task = System.Threading.Tasks.Task;
using Application = System.Windows.Application;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.MainView.PrivacyAndSecurity;
using CtrlData = FENTATIA.Model.CtrlManager.CtrlData.CtrlData;

namespace FENTATIA.UI.MainView
{
    public partial class MainViewViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// Both loggers are created for this class's name. Logger writes the Excel import messages
        /// in ModuleCmdExecute, and _log writes the database and signal summary after a compile.
        /// </summary>
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raises PropertyChanged only when a different Dispatcher instance is assigned. The
        /// constructor sets it once, before any child view model is built.
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher
        {
            get => _dispatcher;
            internal set { if (Equals(_dispatcher, value)) return; _dispatcher = value; OnPropertyChanged(); }
        }

        private System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Constructors

        public MainViewViewModel()
        {
            // With no running WPF Application, this falls back to the dispatcher of the thread
            // that constructs the view model, so the property is never left null.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // ToolAbout and LogMonitor are built before the first splash update. Like the other
            // children, each receives this instance as its parent.
            ToolAbout = new ToolAboutViewModel(this);
            LogMonitor = new LogMonitorViewModel(this);

            /* base checks and tools */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.Settings.ToString());

            /* MultiProject */
            MultiProject = new MultiProjectViewModel(this);
            // This only creates ProjectCmd, which ProjectCmdExecute uses for the File tab
            // commands. It runs right after MultiProject is created.
            InitProjectManager();

            /* RecentFile */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.RecentFiles.ToString());
            // RecentFile has to exist before ReloadRecentFiles is called, because that method
            // dereferences it without a null check.
            RecentFile = new RecentFileViewModel(this);

            /* DisasterRecovery */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.DisasterRecovery.ToString());
            // ReportManager is built under the DisasterRecovery splash step and is not referenced
            // again in this class.
            ReportManager = new ReportManagerViewModel(this);

            /* PrivacyAndSecurity */
            IsFeatureNewPrivacy = WorkSpace.CmdEnableSecurePasswords;
            // The command-line flag decides which of the two privacy view models is built.
            // PrivacyRef points at whichever one exists, so later reloads go through the shared
            // interface. The other property stays null, and bindings must allow for that through
            // IsFeatureNewPrivacy and IsNotFeatureNewPrivacy.
            if (IsFeatureNewPrivacy)
            {
                Privacy = new PrivacyAndSecurityViewModel(this);
                PrivacyRef = Privacy;
            }
            else
            {
                PrivacyOld = new PrivacyAndSecurityOld.PrivacyAndSecurityViewModel(this);
                PrivacyRef = PrivacyOld;
            }
            

            /* ConnectionController */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.ControllerProfiles.ToString());
            // InitController has to come before the first UpdateEnableCommands call, because that
            // method dereferences FlyOutPsw and every Bar* status item created there. It also
            // fills the profile list and selects the active profile.
            InitController();

            /* MainPanel */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.MainPanel.ToString());
            // MainPanel is created before ModuleManager, which takes it as a constructor argument.
            // It is also created before the file request or LoadAllItems call at the end of the
            // constructor.
            MainPanel = new MainPanelViewModel(this);
            InitMainPanel(); // MainPanel

            /* ModuleManager */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.ModuleManager.ToString());
            // ModuleManager receives the same MainPanel instance that the gateway panels later
            // receive when their Show command runs.
            ModuleManager = new ModuleManagerViewModel(this, MainPanel);
            InitModuleManager();

            /* FunctionManager */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.FunctionManager.ToString());
            // This creates FxPanelData as one shared PanelData object. ShowFunctionManager later
            // hands that object to FunctionManagerHelper on every open.
            InitFunctionManager();

            /* BacnetManager */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.BacnetManager.ToString());
            // Both gateway inits only create the command object and collapse the content grid. The
            // gateway panel itself is built when its Show command runs.
            InitGatewayBacnet();

            /* ModbusManager */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.ModbusManager.ToString());
            InitGatewayModbus();

            /* Privacy */
            InitPrivacyAndSecurity();

            /* Periodic check of CtrlData */
            EvtService.Subscribe(OnCtrlDataEvent, FENTATIA.Model.CtrlManager.Events.CtrlDataEvent.Name, BaseEventFilter.FilterRules.OnlyOneTimeInQueue);

            /* Close Gateway Modbus Done */
            EvtService.Subscribe(OnGatewayModbusCloseDoneEvent, "UWP.UI.ModbusGateway.Events.ModuleManagerCloseDoneEvent");

            /* Close Gateway Bacnet Done */
            EvtService.Subscribe(OnGatewayBacnetCloseDoneEvent, "UWP.UI.GatewayBacnet.Events.ModuleManagerCloseDoneEvent");

            /* Close open with CMD Disaster Recovery Operation Running */
            EvtService.Subscribe(OnDisasterRecoveryOperationRunning, "UWP.Model.CntrlManager.Events.DisasterRecoveryOperationRunningEvent");
            
            /* Check CMD */
            if (!string.IsNullOrEmpty(WorkSpace.CmdCntrlIp))
            {
                // A controller IP given on the command line is shown here. It lasts only until the
                // next UpdateEnableCommands that finds CtrlData, because that method copies
                // CtrlManager.ControllerIpAddress over it.
                ControllerIpAddress = WorkSpace.CmdCntrlIp;
            }

            // Open analysis file in CMD
            if (!string.IsNullOrEmpty(WorkSpace.CmdOpenFile))
            {
                // When a file is given on the command line, it is opened through the same
                // FileRequest path as the File menu. LoadAllItems is skipped in this branch.
                MainPanel.FileRequest(FileRequestEnum.FileOpen, WorkSpace.CmdOpenFile);
            }
            else
            {
                /* WorkSpace */
                MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.Workspace.ToString());
                // Without a command-line file, the main panel loads its items from the workspace
                // instead.
                MainPanel.LoadAllItems();
            }

            /* Update Ribbon Commands */
            UpdateEnableCommands();
            // Both panel markers start at the main panel, so a P08_ReturnBack request made before
            // any other panel was shown lands on the main panel.
            _currentPanel = PanelTypeEnum.P00_MainPanel;
            _lastPanel = PanelTypeEnum.P00_MainPanel;
            // The field default is Collapsed, so this assignment raises the change that makes the
            // main content grid appear. MainPanelRibbon already defaults to true, so setting it
            // raises nothing.
            MainPanelVisibility = Visibility.Visible;
            MainPanelRibbon = true;
            // Set Variables for AssetsManager
            IsDebugMode = WorkSpace.CmdDebugMode;

            /* splashScreen - Almost ready */
            MainViewHelper.UpdateSplashScreenManager(Keys.SplashScreen.AlmostReady.ToString());
        }

        private void InitPrivacyAndSecurity()
        {
            // This runs synchronously on the constructing thread. ReloadPrivacyAndSecurity instead
            // goes through the Application dispatcher helper. With no privacy view model, nothing
            // happens.
            PrivacyRef?.Reload();
        }

        #endregion

        #region RecentFiles

        public RecentFileViewModel RecentFile
        {
            get => _RecentFile;
            set { if (Equals(_RecentFile, value)) return; _RecentFile = value; OnPropertyChanged(); }
        }

        private RecentFileViewModel _RecentFile;

        /// <summary>
        /// RecentFile.Reload is routed through InvokeIfNotNullAndRequired on Application.Current at
        /// Normal priority. The same pattern is used by the other reload entry points below.
        /// </summary>
        public void ReloadRecentFiles()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                RecentFile.Reload();

            }, DispatcherPriority.Normal);
        }

        #endregion

        #region MultiProjects

        public MultiProjectViewModel MultiProject
        {
            get => _multiProject;
            set { if (Equals(_multiProject, value)) return; _multiProject = value; OnPropertyChanged(); }
        }

        private MultiProjectViewModel _multiProject;

        /// <summary>
        /// The null-conditional call skips the project reload while MultiProject is not yet
        /// assigned.
        /// </summary>
        public void ReloadMulticonfiguraton()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                MultiProject?.LoadProjects();
            }, DispatcherPriority.Normal);
        }

        #endregion

        #region Secure Privacy config

        /// <summary>
        /// This reloads whichever privacy view model was chosen in the constructor, through the
        /// same dispatcher helper as the other reloads.
        /// </summary>
        public void ReloadPrivacyAndSecurity()
        {
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                PrivacyRef?.Reload();
            }, DispatcherPriority.Normal);
        }
        #endregion
        #region LogMonitor

        public LogMonitorViewModel LogMonitor
        {
            get => _LogMonitor;
            // The setter is internal, so bindings can read LogMonitor but only this assembly can
            // replace it.
            internal set { if (Equals(_LogMonitor, value)) return; _LogMonitor = value; OnPropertyChanged(); }
        }

        private LogMonitorViewModel _LogMonitor;

        #endregion

        #region ReportManager

        public ReportManagerViewModel ReportManager
        {
            get => _reportManager;
            set { if (Equals(_reportManager, value)) return; _reportManager = value; OnPropertyChanged(); }
        }

        private ReportManagerViewModel _reportManager;

        #endregion

        #region Privacy
        /// <summary>
        /// Its setter is internal and is assigned once in the constructor from the command-line
        /// flag. Changing it later would not rebuild Privacy or PrivacyOld.
        /// </summary>
        public bool IsFeatureNewPrivacy
        {
            get => _isFeatureNewPrivacy;
            internal set
            {
                if (_isFeatureNewPrivacy == value) return;
                _isFeatureNewPrivacy = value;
                // IsNotFeatureNewPrivacy has no backing field of its own. Bindings on it would
                // never refresh unless its change is raised here too.
                OnPropertyChanged(nameof(IsNotFeatureNewPrivacy));
                OnPropertyChanged();
            }
        }

        private bool _isFeatureNewPrivacy;

        public bool IsNotFeatureNewPrivacy => !IsFeatureNewPrivacy;

        public PrivacyAndSecurityViewModel Privacy
        {
            get => _privacy;
            set { if (Equals(_privacy, value)) return; _privacy = value; OnPropertyChanged(); }
        }

        private PrivacyAndSecurityViewModel _privacy;

        public PrivacyAndSecurityOld.PrivacyAndSecurityViewModel PrivacyOld
        {
            get => _privacyOld;
            set { if (Equals(_privacyOld, value)) return; _privacyOld = value; OnPropertyChanged(); }
        }

        private PrivacyAndSecurityOld.PrivacyAndSecurityViewModel _privacyOld;

        /// <summary>
        /// This is private but still raises PropertyChanged. It holds a reference to either Privacy
        /// or PrivacyOld, never a separate instance.
        /// </summary>
        private IPrivacyAndSecurityViewModel PrivacyRef
        {
            get => _privacyRef;
            set { if (Equals(_privacyRef, value)) return; _privacyRef = value; OnPropertyChanged(); }
        }

        private IPrivacyAndSecurityViewModel _privacyRef;
        #endregion

        #region Waiting

        /// <summary>
        /// SetWaiting and ResetWaiting always move MainViewIsWaiting and IsNotWaiting together as
        /// opposites. They also forward the state and the optional text to MainViewHelper.
        /// </summary>
        public void SetWaiting(string txt)
        {
            // The text passed in is what MainViewHelper displays. ShowFunctionManager passes
            // "Opening " followed by the part number, and the close commands pass "Closing".
            MainViewHelper.SetWaiting(true, txt);
            MainViewIsWaiting = true;
            IsNotWaiting = false;
        }

        public void ResetWaiting()
        {
            // ChangePanel also calls this, so a panel switch ends any waiting state that a command
            // started.
            MainViewHelper.SetWaiting(false);
            MainViewIsWaiting = false;
            IsNotWaiting = true;
        }

        public bool MainViewIsWaiting
        {
            get => mainViewIsWaiting;
            set
            {
                if (mainViewIsWaiting == value) return;
                mainViewIsWaiting = value;
                OnPropertyChanged();
            }
        }
        private bool mainViewIsWaiting = false;

        public bool IsNotWaiting
        {
            get => _isNotWaiting;
            set
            {
                if (_isNotWaiting == value) return;
                _isNotWaiting = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// IsNotWaiting starts as true to match mainViewIsWaiting starting as false.
        /// </summary>
        private bool _isNotWaiting = true;
        #endregion

        #region Debug UCS
        public bool IsDebugMode
        {
            get => _isDebugMode;
            set
            {
                if (_isDebugMode == value) return;
                _isDebugMode = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The command-line debug flag is read when the field is initialized. The constructor
        /// assigns the same value again.
        /// </summary>
        private bool _isDebugMode = WorkSpace.CmdDebugMode;

        public bool IsFeatureImportUwp3
        {
            get => _isFeatureImportUwp3;
            set
            {
                if (_isFeatureImportUwp3 == value) return;
                _isFeatureImportUwp3 = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The initial value comes from the CmdFeature0124 workspace flag when the view model is
        /// constructed.
        /// </summary>
        private bool _isFeatureImportUwp3 = WorkSpace.CmdFeature0124;
        #endregion
        #region AboutTool

        public ToolAboutViewModel ToolAbout
        {
            get => _toolAbout;
            set { if (Equals(_toolAbout, value)) return; _toolAbout = value; OnPropertyChanged(); }
        }

        private ToolAboutViewModel _toolAbout;

        /// <summary>
        /// OpenFileName is the handoff to ApplicationMenuIsOpen. It is cleared when the menu opens,
        /// and if it is non-empty when the menu closes, that file is opened and the name cleared.
        /// </summary>
        public string OpenFileName
        {
            get => _openFileName;
            set
            {
                // Ordinal comparison means names that differ only in case count as different and
                // raise a change.
                if (string.Equals(_openFileName, value, StringComparison.Ordinal)) return;
                _openFileName = value;
                OnPropertyChanged();
            }
        }

        private string _openFileName;
        #endregion

        #region Common

        /// <summary>
        /// About defaults to Collapsed, while _aboutOffVisibility below starts at the enum default,
        /// which is Visible.
        /// </summary>
        private Visibility _aboutOnVisibility = Visibility.Collapsed;

        public Visibility AboutOnVisibility
        {
            get => _aboutOnVisibility;
            set
            {
                if (_aboutOnVisibility == value) return;
                _aboutOnVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _aboutOffVisibility;

        public Visibility AboutOffVisibility
        {
            get => _aboutOffVisibility;
            set
            {
                if (_aboutOffVisibility == value) return;
                _aboutOffVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NewRelease sets this to 4 together with opening the application menu. Any other index
        /// comes from the binding.
        /// </summary>
        private int _backstageIndex;

        public int BackstageIndex
        {
            get => _backstageIndex;
            set
            {
                if (_backstageIndex == value) return;
                _backstageIndex = value;
                OnPropertyChanged();
            }
        }

        private bool _aboutOn;

        /// <summary>
        /// AboutOn and FirmwareOn both recompute NotificationOn as their OR. For example, with
        /// AboutOn false, setting FirmwareOn true turns NotificationOn on, and clearing FirmwareOn
        /// again turns it off.
        /// </summary>
        public bool AboutOn
        {
            get => _aboutOn;
            set
            {
                if (_aboutOn != value)
                {
                    _aboutOn = value;
                    OnPropertyChanged();
                    // This reads the property values after this field is updated, so the new
                    // AboutOn value is already included.
                    NotificationOn = AboutOn || FirmwareOn;
                }
            }
        }

        private bool _firmwareOn;

        /// <summary>
        /// UpdateEnableCommands writes this flag. It becomes true when a connected controller
        /// reports older firmware than the tool release, and false on disconnect.
        /// </summary>
        public bool FirmwareOn
        {
            get => _firmwareOn;
            set
            {
                if (_firmwareOn != value)
                {
                    _firmwareOn = value;
                    OnPropertyChanged();
                    NotificationOn = AboutOn || FirmwareOn;
                }
            }
        }

        private bool _notificationOn = false;

        public bool NotificationOn
        {
            get => _notificationOn;
            set
            {
                if (_notificationOn == value) return;
                _notificationOn = value;
                OnPropertyChanged();
            }
        }

        private bool _applicationMenuIsOpen;

        /// <summary>
        /// The setter runs a fixed sequence on every change. It informs MultiProject, refreshes the
        /// ribbon state, and then treats opening and closing differently.
        /// </summary>
        public bool ApplicationMenuIsOpen
        {
            get => _applicationMenuIsOpen;
            set
            {
                if (_applicationMenuIsOpen != value)
                {
                    _applicationMenuIsOpen = value;
                    OnPropertyChanged();

                    // MultiProject is told the new open state through the dispatcher helper. A
                    // null MultiProject is skipped.
                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        MultiProject?.OpenCloseEvent(ApplicationMenuIsOpen);
                    }, DispatcherPriority.Normal);

                    // Command state is recomputed on every open and close, so the ribbon reflects
                    // any controller change made while the menu was shown.
                    UpdateEnableCommands();
                    if (ApplicationMenuIsOpen)
                    {
                        // Clearing on open keeps a name left over from an earlier session from
                        // being opened when the menu next closes.
                        OpenFileName = string.Empty;
                    }
                    else
                    {
                        // Settings changed in the backstage are applied before any pending file is
                        // opened, so the file is loaded with the new settings.
                        MainPanel.OnChangeSettings();

                        if (!string.IsNullOrEmpty(OpenFileName))
                        {
                            // A name set while the menu was open is opened only now, on close, and
                            // then cleared so the open happens once.
                            MainPanel.FileRequest(FileRequestEnum.FileOpen, OpenFileName);
                            OpenFileName = string.Empty;
                        }
                    }
                }
            }
        }
        #endregion

        #region Form action

        /// <summary>
        /// The gateway connection is dropped before the tool settings are written to the database,
        /// so saving happens after disconnect.
        /// </summary>
        public void CloseRequest()
        {
            //Disconnect the gateway
           CtrlManager.DisconnectFromCntrl();
           WorkSpace.SaveToolSettingsToDb();
        }

        /* use  those properties to make shortcut, and avoid "Instance" */
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;
        /// <summary>
        /// CtrlManager and EvtService are static shortcuts. EvtService asks the factory for the
        /// event service on every access rather than caching it.
        /// </summary>
        private static ICtrlManager CtrlManager => Model.CtrlManager.CtrlManager.Instance;
        private static IEventService EvtService => FactoryEventService.GetEventService();
        #endregion

        #region Ribbon Management

        #region Common

        private bool _canReturn;

        public bool CanReturn
        {
            get => _canReturn;
            set
            {
                if (_canReturn != value)
                {
                    _canReturn = value;
                    OnPropertyChanged();
                }
            }
        }

        #region Fx Visibility

        /// <summary>
        /// Both masks are overwritten at the start of each UpdateFxVisibility call. GetVis compares
        /// against them, so they only have meaning after that method has run.
        /// </summary>
        private MaskApp _maskApp;
        private MaskPla _maskPla;

        /// <summary>
        /// This recomputes every function ribbon button and its group from the fixed masks. Each
        /// button uses GetVis with its own application mask and the UHA platform mask.
        /// </summary>
        public void UpdateFxVisibility()
        {
            _maskApp = MaskApp.AppEB;
            _maskPla = MaskPla.None;
            // The platform mask starts from None and has U ORed in. GetVis tests each button's
            // platform mask against this value.
            _maskPla |= MaskPla.U;

            VisFxSwitch = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisFxCounter = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisFxAnalogComparator = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisFxMultigate = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisFxMathAnalog = GetVis(MaskApp.AppEB, MaskPla.UHA);

            // In `group |= X = GetVis(...)`, the assignment runs X's setter, which raises its
            // change, and yields the same bool into the OR. A group is visible when at least one
            // of its buttons is, and hidden when all are false.
            var group = false;            
            group |= VisFxAnalogueOutputDct = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxAnalogueOutput10V = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxAnalogueOutputDisp = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisGroupAnalogOutput = group;

            // The accumulator is reset before each group so that one group's result cannot leak
            // into the next.
            group = false;
            group |= VisFxAlarm = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxAlarmSmoke = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxAlarmWater = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxAlarmCounter = GetVis(MaskApp.AppE, MaskPla.UHA);
            group |= VisFxHourCounting = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxAlarmIntruderMain = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxAlarmIntruderZone = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxAlarmSiren = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisGroupAlarm = group;

            group = false;
            group |= VisFxTimerDelay = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxTimerRecycling = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxTimerInterval = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisGroupTimer = group;

            group = false;
            group |= VisFxSmartLight = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxLightGroup = GetVis(MaskApp.AppB, MaskPla.UHA);
            VisGroupLight = group;

            group = false;
            group |= VisFxSequence = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxCalendar = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxSmartCalendar = GetVis(MaskApp.AppEB, MaskPla.UHA);
            group |= VisFxProgram = GetVis(MaskApp.AppB, MaskPla.UHA);
            VisGroupScheduler = group;

            group = false;
            group |= VisFxRollerblind = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxRollerblindNoTilt = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxWindowControl = GetVis(MaskApp.AppB, MaskPla.UHA);
            VisGroupUpDown = group;

            group = false;
            group |= VisFxTempSys = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxTempZone = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxCarHeating = GetVis(MaskApp.AppB, MaskPla.UHA);
            VisGroupTemperature = group;

            group = false;
            group |= VisFxAnalogPid = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxTwinAnalogueOutput = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxTwinDigitalOutput = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxTwinDigitalOutputGroup = GetVis(MaskApp.AppB, MaskPla.UHA);
            group |= VisFxTwinAnalogueOutputGroup = GetVis(MaskApp.AppB, MaskPla.UHA);
            VisGroupHvac = group;

            // These two buttons belong to no group, so they are set directly without feeding an
            // accumulator.
            VisFxAstronomicalClock = GetVis(MaskApp.AppEB, MaskPla.UHA);
            VisFxSimulatedHabitation = GetVis(MaskApp.AppB, MaskPla.UHA);
        }

        /// <summary>
        /// A button is visible when its application mask shares a bit with _maskApp and its
        /// platform mask shares a bit with _maskPla. If either intersection is zero, only the debug
        /// path can still return true.
        /// </summary>
        private bool GetVis(MaskApp mApp, MaskPla mPlap, bool debug = false)
        {
            var sharedAppBits = (int)mApp & (int)_maskApp;
            var sharedPlatformBits = (int)mPlap & (int)_maskPla;
            if (sharedAppBits > 0 && sharedPlatformBits > 0)
            {
                return true;
            }
            // With debug true and the workspace debug flag set, the button is shown regardless of
            // the masks.
            if (debug && WorkSpace.CmdDebugMode)
            {
                return true;
            }
            return false;
        }

        #region FxVis Fields

        //GroupLight
        public bool VisGroupLight
        {
            get => _fxVisGroupLight;
            set
            {
                if (_fxVisGroupLight == value) return;
                _fxVisGroupLight = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupLight;

        public bool VisFxSmartCalendar
        {
            get => _fxVisFxSmartCalendar;
            set
            {
                if (_fxVisFxSmartCalendar == value) return;
                _fxVisFxSmartCalendar = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxSmartCalendar;

        public bool VisFxSmartLight
        {
            get => _fxVisFxSmartLight;
            set
            {
                if (_fxVisFxSmartLight == value) return;
                _fxVisFxSmartLight = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxSmartLight;

        public bool VisFxLightGroup
        {
            get => _fxVisFxLightGroup;
            set
            {
                if (_fxVisFxLightGroup == value) return;
                _fxVisFxLightGroup = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxLightGroup;

        /// <summary>
        /// GroupUpDown
        /// </summary>
        public bool VisGroupUpDown
        {
            get => _fxVisGroupUpDown;
            set
            {
                if (_fxVisGroupUpDown == value) return;
                _fxVisGroupUpDown = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupUpDown;

        /// <summary>
        /// Fx Rollerblind
        /// </summary>
        public bool VisFxRollerblind
        {
            get => _fxVisFxRollerblind;
            set
            {
                if (_fxVisFxRollerblind == value) return;
                _fxVisFxRollerblind = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxRollerblind;
        public bool VisFxRollerblindNoTilt
        {
            get => _fxVisFxRollerblindNoTilt;
            set
            {
                if (_fxVisFxRollerblindNoTilt == value) return;
                _fxVisFxRollerblindNoTilt = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxRollerblindNoTilt;
        public bool VisFxWindowControl
        {
            get => _fxVisFxWindowControl;
            set
            {
                if (_fxVisFxWindowControl == value) return;
                _fxVisFxWindowControl = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxWindowControl;

        //GroupTemperature
        public bool VisGroupTemperature
        {
            get => _fxVisGroupTemperature;
            set
            {
                if (_fxVisGroupTemperature == value) return;
                _fxVisGroupTemperature = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupTemperature;

        public bool VisFxTempSys
        {
            get => _fxVisFxTempSys;
            set
            {
                if (_fxVisFxTempSys == value) return;
                _fxVisFxTempSys = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTempSys;

        public bool VisFxTempZone
        {
            get => _fxVisFxTempZone;
            set
            {
                if (_fxVisFxTempZone == value) return;
                _fxVisFxTempZone = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTempZone;
        //GroupAlarm

        public bool VisGroupAlarm
        {
            get => _fxVisGroupAlarm;
            set
            {
                if (_fxVisGroupAlarm == value) return;
                _fxVisGroupAlarm = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupAlarm;

        public bool VisFxAlarm
        {
            get => _fxVisFxAlarm;
            set
            {
                if (_fxVisFxAlarm == value) return;
                _fxVisFxAlarm = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarm;

        public bool VisFxAlarmSmoke
        {
            get => _fxVisFxAlarmSmoke;
            set
            {
                if (_fxVisFxAlarmSmoke == value) return;
                _fxVisFxAlarmSmoke = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmSmoke;

        public bool VisFxAlarmWater
        {
            get => _fxVisFxAlarmWater;
            set
            {
                if (_fxVisFxAlarmWater == value) return;
                _fxVisFxAlarmWater = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmWater;

        public bool VisFxAlarmCounter
        {
            get => _fxVisFxAlarmCounter;
            set
            {
                if (_fxVisFxAlarmCounter == value) return;
                _fxVisFxAlarmCounter = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmCounter;

        public bool VisFxHourCounting
        {
            get => _fxVisFxHourCounting;
            set
            {
                if (_fxVisFxHourCounting == value) return;
                _fxVisFxHourCounting = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxHourCounting;

        public bool VisFxAlarmIntruderMain
        {
            get => _fxVisFxAlarmIntruderMain;
            set
            {
                if (_fxVisFxAlarmIntruderMain == value) return;
                _fxVisFxAlarmIntruderMain = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmIntruderMain;

        public bool VisFxAlarmIntruderZone
        {
            get => _fxVisFxAlarmIntruderZone;
            set
            {
                if (_fxVisFxAlarmIntruderZone == value) return;
                _fxVisFxAlarmIntruderZone = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmIntruderZone;

        public bool VisFxAlarmSiren
        {
            get => _fxVisFxAlarmSiren;
            set
            {
                if (_fxVisFxAlarmSiren == value) return;
                _fxVisFxAlarmSiren = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAlarmSiren;
        //GroupScheduler

        public bool VisGroupScheduler
        {
            get => _fxVisGroupTimeMethod;
            set
            {
                if (_fxVisGroupTimeMethod == value) return;
                _fxVisGroupTimeMethod = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupTimeMethod;

        public bool VisFxCalendar
        {
            get => _fxVisFxCalendar;
            set
            {
                if (_fxVisFxCalendar == value) return;
                _fxVisFxCalendar = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxCalendar;

        public bool VisFxSequence
        {
            get => _fxVisFxSequence;
            set
            {
                if (_fxVisFxSequence == value) return;
                _fxVisFxSequence = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxSequence;

        public bool VisFxProgram
        {
            get => _fxVisFxProgram;
            set
            {
                if (_fxVisFxProgram == value) return;
                _fxVisFxProgram = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxProgram;
        //GroupTimer

        public bool VisGroupTimer
        {
            get => _fxVisGroupChronometer;
            set
            {
                if (_fxVisGroupChronometer == value) return;
                _fxVisGroupChronometer = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupChronometer;

        public bool VisFxTimerDelay
        {
            get => _fxVisFxTimerDelay;
            set
            {
                if (_fxVisFxTimerDelay == value) return;
                _fxVisFxTimerDelay = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTimerDelay;

        public bool VisFxTimerRecycling
        {
            get => _fxVisFxTimerRecycling;
            set
            {
                if (_fxVisFxTimerRecycling == value) return;
                _fxVisFxTimerRecycling = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTimerRecycling;

        public bool VisFxTimerInterval
        {
            get => _fxVisFxTimerInterval;
            set
            {
                if (_fxVisFxTimerInterval == value) return;
                _fxVisFxTimerInterval = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTimerInterval;

        //GroupAnalogOutput
        public bool VisGroupAnalogOutput
        {
            get => _fxVisGroupAnalogTransmitter;
            set
            {
                if (_fxVisGroupAnalogTransmitter == value) return;
                _fxVisGroupAnalogTransmitter = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupAnalogTransmitter;

        public bool VisFxAnalogueOutput10V
        {
            get => _fxVisFxAnalogueOutput10V;
            set
            {
                if (_fxVisFxAnalogueOutput10V == value) return;
                _fxVisFxAnalogueOutput10V = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAnalogueOutput10V;

        public bool VisFxAnalogueOutputDct
        {
            get => _fxVisFxAnalogueOutputDct;
            set
            {
                if (_fxVisFxAnalogueOutputDct == value) return;
                _fxVisFxAnalogueOutputDct = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAnalogueOutputDct;

        public bool VisFxAnalogueOutputDisp
        {
            get => _fxVisFxAnalogueOutputDisp;
            set
            {
                if (_fxVisFxAnalogueOutputDisp == value) return;
                _fxVisFxAnalogueOutputDisp = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAnalogueOutputDisp;

        public bool VisFxSwitch
        {
            get => _fxVisFxSwitch;
            set
            {
                if (_fxVisFxSwitch == value) return;
                _fxVisFxSwitch = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxSwitch;

        public bool VisFxMultigate
        {
            get => _fxVisFxMultigate;
            set
            {
                if (_fxVisFxMultigate == value) return;
                _fxVisFxMultigate = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxMultigate;

        public bool VisFxMathAnalog
        {
            get => _fxVisFxMathAnalog;
            set
            {
                if (_fxVisFxMathAnalog == value) return;
                _fxVisFxMathAnalog = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxMathAnalog;

        public bool VisFxAnalogComparator
        {
            get => _fxVisFxAnalogComparator;
            set
            {
                if (_fxVisFxAnalogComparator == value) return;
                _fxVisFxAnalogComparator = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAnalogComparator;

        public bool VisFxCounter
        {
            get => _fxVisFxCounter;
            set
            {
                if (_fxVisFxCounter == value) return;
                _fxVisFxCounter = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxCounter;

        //GroupHvac                
        public bool VisGroupHvac
        {
            get => _fxVisGroupHvac;
            set
            {
                if (_fxVisGroupHvac == value) return;
                _fxVisGroupHvac = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisGroupHvac;

        public bool VisFxAnalogPid
        {
            get => _fxVisFxAnalogPid;
            set
            {
                if (_fxVisFxAnalogPid == value) return;
                _fxVisFxAnalogPid = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAnalogPid;

        public bool VisFxTwinAnalogueOutput
        {
            get => _fxVisFxTwinAnalogueOutput;
            set
            {
                if (_fxVisFxTwinAnalogueOutput == value) return;
                _fxVisFxTwinAnalogueOutput = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTwinAnalogueOutput;

        public bool VisFxTwinDigitalOutput
        {
            get => _fxVisFxTwinDigitalOutput;
            set
            {
                if (_fxVisFxTwinDigitalOutput == value) return;
                _fxVisFxTwinDigitalOutput = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTwinDigitalOutput;

        public bool VisFxTwinDigitalOutputGroup
        {
            get => _fxVisFxTwinDigitalOutputGroup;
            set
            {
                if (_fxVisFxTwinDigitalOutputGroup == value) return;
                _fxVisFxTwinDigitalOutputGroup = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTwinDigitalOutputGroup;

        public bool VisFxTwinAnalogueOutputGroup
        {
            get => _fxVisFxTwinAnalogueOutputGroup;
            set
            {
                if (_fxVisFxTwinAnalogueOutputGroup == value) return;
                _fxVisFxTwinAnalogueOutputGroup = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxTwinAnalogueOutputGroup;

        public bool VisFxAstronomicalClock
        {
            get => _fxVisFxAstronomicalClock;
            set
            {
                if (_fxVisFxAstronomicalClock == value) return;
                _fxVisFxAstronomicalClock = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxAstronomicalClock;

        public bool VisFxCarHeating
        {
            get => _fxVisFxCarHeating;
            set
            {
                if (_fxVisFxCarHeating == value) return;
                _fxVisFxCarHeating = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxCarHeating;

        public bool VisFxSimulatedHabitation
        {
            get => _fxVisFxSimulatedHabitation;
            set
            {
                if (_fxVisFxSimulatedHabitation == value) return;
                _fxVisFxSimulatedHabitation = value;
                OnPropertyChanged();
            }
        }
        private bool _fxVisFxSimulatedHabitation;

        #endregion

        #endregion

        #endregion

        #endregion

        #region Controller

        /// <summary>
        /// The order matters. FlyOutPsw and ControllerProfileList must exist before
        /// LoadAssetsConnProfiles and UpdateEnableCommands use them, and ClearProfileList would
        /// fail on a null collection.
        /// </summary>
        private void InitController()
        {
            FlyOutPsw = new PswViewModel();
            ControllerCmd = new ControllerCommand(this);
            ControllerProfileList = new AsyncObservableCollection<ControllerRow>();
            // Fills the profile combo and selects the active profile. Setting ProfileSelected
            // pushes the choice back to WorkSpace and CtrlManager.
            LoadAssetsConnProfiles();

            // Status Bar Declaration
            BarProj = new StatusBarItem();
            // Each status bar item is created once here. UpdateEnableCommands then refreshes it in
            // place with Update from the CtrlManager item of the same name, so the bound instance
            // is kept.
            BarConnProf = new StatusBarItem();
            BarCmdCtrl = new StatusBarItem();
            BarCmdLive = new StatusBarItem();
            BarHsBusTerm = new StatusBarItem();
            BarConnLan = new StatusBarItem();
            BarModem = new StatusBarItem();
            BarWiFi = new StatusBarItem();
            BarSignal = new StatusBarItem();
            BarNetwork = new StatusBarItem();
            BarSd = new StatusBarItem();
            BarUsb = new StatusBarItem();
            BarRecovery = new StatusBarItem();
            BarConnCtrl = new StatusBarItem();
            BarConnInt = new StatusBarItem();
            BarTaskStop = new StatusBarItem();
            BarTaskTool = new StatusBarItem();
            BarTaskCtrl = new StatusBarItem();
            BarResetDb = new StatusBarItem();
            BarBackupRestore = new StatusBarItem();
        }

        #region StatusBarItem
        public StatusBarItem BarProj
        {
            get => _barProj;
            set { if (Equals(_barProj, value)) return; _barProj = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barProj;

        public StatusBarItem BarConnProf
        {
            get => _barConnProf;
            set { if (Equals(_barConnProf, value)) return; _barConnProf = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barConnProf;

        public StatusBarItem BarCmdCtrl
        {
            get => _barCmdCtrl;
            set { if (Equals(_barCmdCtrl, value)) return; _barCmdCtrl = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barCmdCtrl;

        public StatusBarItem BarCmdLive
        {
            get => _barCmdLive;
            set { if (Equals(_barCmdLive, value)) return; _barCmdLive = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barCmdLive;

        public StatusBarItem BarHsBusTerm
        {
            get => _barHsBusTerm;
            set { if (Equals(_barHsBusTerm, value)) return; _barHsBusTerm = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barHsBusTerm;

        public StatusBarItem BarConnLan
        {
            get => _barConnLan;
            set { if (Equals(_barConnLan, value)) return; _barConnLan = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barConnLan;

        public StatusBarItem BarModem
        {
            get => _barModem;
            set { if (Equals(_barModem, value)) return; _barModem = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barModem;

        public StatusBarItem BarWiFi
        {
            get => _barWiFi;
            set { if (Equals(_barWiFi, value)) return; _barWiFi = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barWiFi;

        public StatusBarItem BarSignal
        {
            get => _barSignal;
            set { if (Equals(_barSignal, value)) return; _barSignal = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barSignal;

        public StatusBarItem BarNetwork
        {
            get => _barNetwork;
            set { if (Equals(_barNetwork, value)) return; _barNetwork = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barNetwork;

        public StatusBarItem BarSd
        {
            get => _barSd;
            set { if (Equals(_barSd, value)) return; _barSd = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barSd;

        public StatusBarItem BarUsb
        {
            get => _barUsb;
            set { if (Equals(_barUsb, value)) return; _barUsb = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barUsb;

        public StatusBarItem BarRecovery
        {
            get => _barRecovery;
            set { if (Equals(_barRecovery, value)) return; _barRecovery = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barRecovery;

        public StatusBarItem BarConnCtrl
        {
            get => _barConnCtrl;
            set { if (Equals(_barConnCtrl, value)) return; _barConnCtrl = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barConnCtrl;

        public StatusBarItem BarConnInt
        {
            get => _barConnInt;
            set { if (Equals(_barConnInt, value)) return; _barConnInt = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barConnInt;

        public StatusBarItem BarTaskStop
        {
            get => _barTaskStop;
            set { if (Equals(_barTaskStop, value)) return; _barTaskStop = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barTaskStop;

        public StatusBarItem BarTaskTool
        {
            get => _barTaskTool;
            set { if (Equals(_barTaskTool, value)) return; _barTaskTool = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barTaskTool;

        public StatusBarItem BarTaskCtrl
        {
            get => _barTaskCtrl;
            set { if (Equals(_barTaskCtrl, value)) return; _barTaskCtrl = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barTaskCtrl;

        public StatusBarItem BarResetDb
        {
            get => _barResetDb;
            set { if (Equals(_barResetDb, value)) return; _barResetDb = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barResetDb;

        public StatusBarItem BarBackupRestore
        {
            get => _barBackupRestore;
            set { if (Equals(_barBackupRestore, value)) return; _barBackupRestore = value; OnPropertyChanged(); }
        }

        private StatusBarItem _barBackupRestore;
        #endregion

        #region Properties

        /// <summary>
        /// UpdateEnableCommands sets this false only while connected to a controller that reports
        /// no firmware text. In every other case it sets it true.
        /// </summary>
        public bool AboutButtonEnable
        {
            get => _aboutButtonEnable;
            set
            {
                if (_aboutButtonEnable == value) return;
                _aboutButtonEnable = value;
                OnPropertyChanged();
            }
        }

        private bool _aboutButtonEnable;

        public ControllerCommand ControllerCmd
        {
            get => _controllerCmd;
            set { if (Equals(_controllerCmd, value)) return; _controllerCmd = value; OnPropertyChanged(); }
        }

        private ControllerCommand _controllerCmd;

        /// <summary>
        /// This is written from three places: the command-line IP in the constructor,
        /// LoadAssetsConnProfiles, and UpdateEnableCommands. The last two copy
        /// CtrlManager.ControllerIpAddress.
        /// </summary>
        public string ControllerIpAddress
        {
            get => _controllerIpAddress;
            set
            {
                if (string.Equals(_controllerIpAddress, value, StringComparison.Ordinal)) return;
                _controllerIpAddress = value;
                OnPropertyChanged();
            }
        }

        private string _controllerIpAddress;

        /// <summary>
        /// Connected and ConnectedInverted are stored separately rather than derived from each
        /// other. UpdateEnableCommands writes both from CtrlManager.IsConnected in the same pass.
        /// </summary>
        public bool Connected
        {
            get => _connected;
            set
            {
                if (_connected == value) return;
                _connected = value;
                OnPropertyChanged();
            }
        }

        private bool _connected;

        public bool ConnectedInverted
        {
            get => _connectedInverted;
            set
            {
                if (_connectedInverted == value) return;
                _connectedInverted = value;
                OnPropertyChanged();
            }
        }

        private bool _connectedInverted;

        /// <summary>
        /// UpdateEnableCommands sets LiveDataEnabled from CtrlManager.LiveOn and then sets
        /// LiveDataDisabled to its negation.
        /// </summary>
        public bool LiveDataEnabled
        {
            get => _liveDataEnabled;
            set
            {
                if (_liveDataEnabled == value) return;
                _liveDataEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _liveDataEnabled;

        public bool LiveDataDisabled
        {
            get => _liveDataDisabled;
            set
            {
                if (_liveDataDisabled == value) return;
                _liveDataDisabled = value;
                OnPropertyChanged();
            }
        }

        private bool _liveDataDisabled;

        public bool ConnectedLiveDataEnabled
        {
            get => _connectedLiveDataEnabled;
            set
            {
                if (_connectedLiveDataEnabled == value) return;
                _connectedLiveDataEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _connectedLiveDataEnabled;

        public bool ConnectedLiveDataDisabled
        {
            get => _connectedLiveDataDisabled;
            set
            {
                if (_connectedLiveDataDisabled == value) return;
                _connectedLiveDataDisabled = value;
                OnPropertyChanged();
            }
        }

        private bool _connectedLiveDataDisabled;

        public bool ConnectedNoTask
        {
            get => _connectedNoTask;
            set
            {
                if (_connectedNoTask == value) return;
                _connectedNoTask = value;
                OnPropertyChanged();
            }
        }

        private bool _connectedNoTask;

        /// <summary>
        /// This is true when the workspace does not hold multiple projects. It is refreshed on each
        /// UpdateEnableCommands.
        /// </summary>
        public bool SingleProject
        {
            get => _singleProject;
            set
            {
                if (_singleProject == value) return;
                _singleProject = value;
                OnPropertyChanged();
            }
        }

        private bool _singleProject;

        /// <summary>
        /// TaskConnection mirrors CtrlManager.TaskOn, and TaskConnectionInverted is written as its
        /// negation in the same pass.
        /// </summary>
        public bool TaskConnection
        {
            get => _taskConnection;
            set
            {
                if (_taskConnection == value) return;
                _taskConnection = value;
                OnPropertyChanged();
            }
        }

        private bool _taskConnection;

        public bool TaskConnectionInverted
        {
            get => _taskConnectionInverted;
            set
            {
                if (_taskConnectionInverted == value) return;
                _taskConnectionInverted = value;
                OnPropertyChanged();
            }
        }

        private bool _taskConnectionInverted;

        /// <summary>
        /// UwpTime and UwpTimeTooltip carry the controller's local time text and time zone. Both
        /// are blanked when the controller reports no time text.
        /// </summary>
        public string UwpTime
        {
            get => _uwpTime;
            set
            {
                if (string.Equals(_uwpTime, value, StringComparison.Ordinal)) return;
                _uwpTime = value;
                OnPropertyChanged();
            }
        }

        private string _uwpTime;

        public bool UwpTimeIsVisible
        {
            get => _uwpTimeIsVisible;
            set
            {
                if (_uwpTimeIsVisible == value) return;
                _uwpTimeIsVisible = value;
                OnPropertyChanged();
            }
        }

        private bool _uwpTimeIsVisible;

        public string UwpTimeTooltip
        {
            get => _uwpTimeTooltip;
            set
            {
                if (string.Equals(_uwpTimeTooltip, value, StringComparison.Ordinal)) return;
                _uwpTimeTooltip = value;
                OnPropertyChanged();
            }
        }

        private string _uwpTimeTooltip;

        /// <summary>
        /// FlyOutPsw is created in InitController. UpdateEnableCommands tells it whether to show a
        /// password enter or a password change.
        /// </summary>
        public PswViewModel FlyOutPsw
        {
            get => _PanelPsw;
            set
            {
                if (Equals(_PanelPsw, value)) return;
                _PanelPsw = value;
                OnPropertyChanged();
            }
        }

        private PswViewModel _PanelPsw;
        #endregion

        #region Utility functions

        /// <summary>
        /// Splits on '.', drops any segment containing "R" or "M", joins the rest, keeps only
        /// digits and parses that string as a number. For "9.3.20 (123)" the kept text is "9320
        /// (123)", and its digits give 9320123. If no digit is left, double.Parse receives an empty
        /// string and throws a FormatException.
        /// </summary>
        private double GetOnlyNumbers(string input)
        {
            var arrayString = input.Split('.'); //stringa composta da numeri es. 9.3.20 (123)
            var outputInput = "";
            for (int i = 0; i < arrayString.Count(); i++)
            {
                if (!arrayString[i].Contains("R") && !arrayString[i].Contains("M"))
                {
                    outputInput = outputInput + arrayString[i];
                }
                else
                {
                    arrayString[i] = arrayString[i];
                }
            }
            // Every non-digit is removed here, including spaces and parentheses, so surrounding
            // text does not stop the parse.
            var isNumeric = outputInput.Where(char.IsDigit).ToArray();
            var number = double.Parse(new string(isNumeric));
            return number;
        }

        /// <summary>
        /// Update Visibility of UI Ribbon Commands 
        /// </summary>
        public void UpdateEnableCommands()
        {
            // Get CtrlData
            CtrlData cData = CtrlManager.GetCtrlData();
            // With no CtrlData, the whole refresh is skipped: status bar items, connection flags,
            // firmware flags and function visibility all keep their previous values.
            if(cData == null)
            {
                // Do not process it, if CtrlData is null
                return;
            }

            /* Check change PSW */
            if (cData.Psw.PswChangeEvent)
            {
                // Make Only one Time Operation
                cData.Psw.PswChangeEvent = false;
                // The event flag is cleared before the flyout is told, so the next refresh does
                // not repeat it. True asks for a password change. If both flags are set in one
                // pass, both calls run and the enter call comes last.
                FlyOutPsw.SetEnterOrChange(true);
            }
            if (cData.Psw.PswEnterEvent)
            {
                // Make Only one Time Operation
                cData.Psw.PswEnterEvent = false;
                FlyOutPsw.SetEnterOrChange(false);
            }

            // SingleProject is the negation of the workspace's multi-project check and is
            // refreshed on every call.
            SingleProject = !WorkSpace.IsMutiProjects();
            ControllerIpAddress = CtrlManager.ControllerIpAddress;
            // The time stays visible either way. When the controller reports no local time text,
            // both the time and its tooltip are blanked instead of keeping old values.
            if (string.IsNullOrEmpty(cData.Time.TimeLocalTxt))
            {
                UwpTimeIsVisible = true;
                UwpTime = string.Empty;
                UwpTimeTooltip = string.Empty;
            }
            else
            {
                UwpTimeIsVisible = true;
                UwpTime = cData.Time.TimeLocalTxt;
                UwpTimeTooltip = cData.Time.TimeZone;
            }

            #region Controller Panel
            // Each local status item copies the state of the matching CtrlManager item. The order
            // of these calls carries no dependency, since each pair is independent.
            BarProj.Update(CtrlManager.BarProj);
            BarConnProf.Update(CtrlManager.BarConnProf);
            BarCmdCtrl.Update(CtrlManager.BarCmdCtrl);
            BarCmdLive.Update(CtrlManager.BarCmdLive);
            BarHsBusTerm.Update(CtrlManager.BarHsBusTerm);
            BarConnLan.Update(CtrlManager.BarConnLan);
            BarModem.Update(CtrlManager.BarModem);
            BarWiFi.Update(CtrlManager.BarWiFi);
            BarSignal.Update(CtrlManager.BarSignal);
            BarNetwork.Update(CtrlManager.BarNetwork);
            BarSd.Update(CtrlManager.BarSd);
            BarUsb.Update(CtrlManager.BarUsb);
            BarRecovery.Update(CtrlManager.BarRecovery);
            BarConnCtrl.Update(CtrlManager.BarConnCtrl);
            BarConnInt.Update(CtrlManager.BarConnInt);
            BarTaskStop.Update(CtrlManager.BarTaskStop);
            BarTaskTool.Update(CtrlManager.BarTaskTool);
            BarTaskCtrl.Update(CtrlManager.BarTaskCtrl);
            BarResetDb.Update(CtrlManager.BarResetDb);
            BarBackupRestore.Update(CtrlManager.BarBackupRestore);
            Connected = CtrlManager.IsConnected;
            ConnectedInverted = !CtrlManager.IsConnected;
            ConnectedLiveDataEnabled = CtrlManager.CmdLiveEnable;
            ConnectedLiveDataDisabled = CtrlManager.CmdLiveEnable;
            LiveDataEnabled = CtrlManager.LiveOn;
            // This derives from the property just assigned above, so it always holds the opposite
            // of CtrlManager.LiveOn.
            LiveDataDisabled = !LiveDataEnabled;
            TaskConnection = CtrlManager.TaskOn;
            TaskConnectionInverted = !TaskConnection;
            // The firmware text is read again from CtrlManager.GetCtrlData rather than from cData,
            // and is empty when the controller has not reported a version.
            String ctrlFw = CtrlManager.GetCtrlData().System.CtrlFw;
            // Connected with known firmware: the tool release and controller firmware are compared
            // as numbers and About is enabled. Connected without firmware text: About is disabled
            // and FirmwareOn keeps its previous value. Disconnected: FirmwareOn is cleared and
            // About is enabled.
            if (Connected)
            {
                if (string.IsNullOrEmpty(ctrlFw))
                {
                    AboutButtonEnable = false;
                }
                else
                {
                    ulong ctrlFwVersion, myFwVersion;
                    ctrlFwVersion = GetFwVersionFromString(ctrlFw);
                    myFwVersion = GetFwVersionFromString(WorkSpace.Release.FullTxt);
                    // FirmwareOn means the tool's release number is strictly greater than the
                    // controller's. For example, controller "9.3.20" gives 90320 and tool "10.0.0"
                    // gives 100000, so FirmwareOn becomes true.
                    FirmwareOn = myFwVersion > ctrlFwVersion;
                    AboutButtonEnable = true;
                }
            }
            else
            {   
                FirmwareOn = false;
                AboutButtonEnable = true;
            }
            #endregion
            #region Fx Panel

            // Function button visibility is recomputed last, after all controller state has been
            // copied.
            UpdateFxVisibility();
            #endregion
        }

        /// <summary>
        /// Strips the "UWP40_" prefix, splits on '.', drops segments containing "RC" or "SE",
        /// left-pads each remaining segment to two digits, joins them and parses the result as
        /// ulong. For example, "9.3.20" becomes "09"+"03"+"20" = "090320", which parses to 90320.
        /// </summary>
        private ulong GetFwVersionFromString(String cVersion)
        {
            string version = string.Empty;
            String[] strVersions;
            // Replace runs outside the try block, so a null argument raises an exception instead
            // of returning 0.
            strVersions = cVersion.Replace("UWP40_","").Split('.');

            try
            {
                foreach (var strVersion in strVersions)
                {
                    if (!strVersion.Contains("RC") && !strVersion.Contains("SE"))
                    {
                        // PadLeft never truncates. A three-digit segment stays three digits, so
                        // "1.100" gives "01100", which is 1100. Two versions compare as version
                        // order only when both keep the same number of segments of at most two
                        // digits each.
                        version += strVersion.PadLeft(2,'0');
                    }
                }
                ulong output = Convert.ToUInt64(version);
                return output;
            }catch(Exception)
            {
                // Any parse failure returns 0, including an empty result after filtering or a
                // non-digit segment. In the firmware comparison, a controller value of 0 makes any
                // positive tool release count as newer.
                return 0;
            }
        }

        /// <summary>
        /// Ribbon controller commands arrive as strings. Unknown strings fall through the switch
        /// without effect, and null or empty strings return at once.
        /// </summary>
        public void ControllerCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "ControllerDiscovery":
                case "OpenProfileEditor":
                    // "ControllerDiscovery" shares this branch and also opens the profile editor.
                    // The window is modal and owned by the main window, and the profile list is
                    // rebuilt only after it closes, so edits made in it appear in the combo.
                    Window profileWin = new ProfileEditorUc();
                    profileWin.Owner = Application.Current.MainWindow;
                    profileWin.ShowDialog();
                    LoadAssetsConnProfiles();
                    break;
                case "ControllerUpdateFw":

                    // Check if secure FW is installed
                    CtrlData cData = CtrlManager.GetCtrlData();
                    // Without CtrlData, neither the secure-edition check nor the firmware filter
                    // can be built, so the upgrade is not offered.
                    if(cData == null)
                    {
                        // Do not process command if CtrlData is null
                        break;
                    }

                    string ctrlVersion;
                    string strPresent;
                    string pathProject;
                    ctrlVersion = cData.System.CtrlFw;
                    bool IsSecureFw = cData.System.GetIsSecureEdition();
                    strPresent = "";
                    // A trailing backslash is added to the start folder only when the controller
                    // reported a firmware version. Otherwise the folder path is passed without it.
                    if (!string.IsNullOrEmpty(ctrlVersion))
                    {
                        strPresent = "\\";
                    }
                    // The secure edition opens the dialog in the FirmwareSE folder under the
                    // running process path, and other controllers open it in the Firmware folder.
                    // Both use the filter built from the controller version and the "_signed.bin"
                    // argument.
                    if (IsSecureFw)
                    {
                        pathProject = (WorkSpace.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(ctrlVersion), "_signed.bin", DescriptiveInformationHelper.GetCurrentProcessPath() + @"\FirmwareSE" + strPresent));
                    }
                    else
                    {
                        pathProject = (WorkSpace.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(ctrlVersion), "_signed.bin", DescriptiveInformationHelper.GetCurrentProcessPath() + @"\Firmware" + strPresent));
                    }

                    // An empty path means the dialog was cancelled, so no upgrade request is sent.
                    if (string.IsNullOrEmpty(pathProject))
                        break;
                    MainPanel.FileRequest(FileRequestEnum.FirmwareUpgrade, pathProject);
                    break;

                case "ControllerReadConfiguration":
                    MainPanel.FileRequest(FileRequestEnum.FileReadFromCntrl);
                    break;
                case "ToggleLive":
                    CtrlManager.ToggleLive();
                    break;
                case "ToggleConnect":
                    CtrlManager.ToggleConnect();
                    break;
                case "NewRelease":
                    // Opening the menu runs the ApplicationMenuIsOpen setter sequence, which
                    // includes an UpdateEnableCommands call, before backstage tab 4 is selected.
                    ApplicationMenuIsOpen = true;
                    BackstageIndex = 4;
                    break;
                case "OpenProfileSelect":
                    // Open or Close Controller Profiles
                    if (ShowPanelController)
                        ShowPanelController = false;
                    else
                        ShowPanelController = true;
                    break;
                case "CloseProfileSelect":
                    // Close Controller Profiles
                    ShowPanelController = false;
                    break;
                case "StopTask":
                    // Only an explicit confirmation (true) aborts the task. Cancel (false) and a
                    // dismissed dialog (null) both leave it running.
                    bool? resultStopTask = WorkSpace.DialogHelper.ShowDialogWarning(Showdlg.WarnDoYouWantStopTask.Localize(), DialogChoices.CancelOk);
                    if(resultStopTask != null && (bool)resultStopTask ){
                        CtrlManager.TaskAbort();
                    }
                    break;
                case "StopActivity":
                    break;
                case "StopReconnecting":
                    break;

            }
        }

        #region Controller List

        /// <summary>
        /// CtrlManager is informed only when the value actually changes, and only after bindings
        /// are notified.
        /// </summary>
        public bool ShowPanelController
        {
            get => _showPanelController;
            set
            {
                if (_showPanelController == value) return;
                _showPanelController = value;
                OnPropertyChanged();
                CtrlManager.UpdatePanelController(value);
            }
        }
        private bool _showPanelController;

        /// <summary>
        /// Elenco Profili Connessione
        /// </summary>
        public AsyncObservableCollection<ControllerRow> ControllerProfileList
        {
            get => _controllerProfileList;
            set
            {
                if (Equals(_controllerProfileList, value)) return;
                _controllerProfileList = value;
                OnPropertyChanged();
            }
        }
        private AsyncObservableCollection<ControllerRow> _controllerProfileList;

        /// <summary>
        /// The event arguments are ignored. Every CtrlData event triggers a full
        /// UpdateEnableCommands refresh.
        /// </summary>
        private void OnCtrlDataEvent(IEventArgs ea)
        {
            UpdateEnableCommands();
        }

        /// <summary>
        /// Current selected profile
        /// </summary>
        public ControllerRow ProfileSelected
        {
            // The setter has side effects: it makes the profile at ProfileSelected.Index active in
            // WorkSpace and then asks CtrlManager to apply it. The value must not be null, because
            // Index is read right after the assignment.
            get => _profileSelected;
            set
            {
                if (Equals(_profileSelected, value)) return;
                _profileSelected = value;
                OnPropertyChanged();
                WorkSpace.SetProfileActive(ProfileSelected.Index);
                CtrlManager.UpdateSelectedProfile();
            }
        }
        private ControllerRow _profileSelected;

        /// <summary>
        /// Load Profiles for the combo box
        /// </summary>
        public void LoadAssetsConnProfiles()
        {
            // The default profile is ensured before reading, so the list below is built from the
            // settings as they stand after that check.
            WorkSpace.CheckDefaultProfile();
            //Add to PanelController
            ControllerProfileList.Clear();

            // The combo list is rebuilt in place from the tool settings, one row per profile with
            // its number and name, keeping the same collection instance that the binding holds.
            foreach (var prof in WorkSpace.GetToolSettings().Profiles.Profiles)
            {
                ControllerProfileList.Add(new ControllerRow(prof.Number, prof.Name));
            }

            var el = WorkSpace.GetProfileActive();
            // The selection is set to a new row built from the active profile. With no active
            // profile, the previous ProfileSelected is kept.
            if(el != null)ProfileSelected = new ControllerRow(el.Number, el.Name);
            ControllerIpAddress = CtrlManager.ControllerIpAddress;
            // UpdateSelectedProfile runs here even when the ProfileSelected setter already called
            // it, so CtrlManager is refreshed whether or not the selection changed.
            CtrlManager.UpdateSelectedProfile();
        }
        #endregion
        #endregion

        #endregion

        #region FunctionManager
        //Init Function Manager
        private void InitFunctionManager()
        {
            // The function manager grid starts collapsed. FxPanelData is created once here and
            // reused for every function that is opened.
            FunctionManagerCmd = new FunctionManagerCommand(this);
            VisibilityPanelFunctionManager = Visibility.Collapsed;
            FxPanelData = new PanelData();
        }

        #region Properties

        /// <summary>
        /// FunctionManagerCmd
        /// </summary>
        public FunctionManagerCommand FunctionManagerCmd
        {
            get => _functionManagerCmd;
            set { if (Equals(_functionManagerCmd, value)) return; _functionManagerCmd = value; OnPropertyChanged(); }
        }

        private FunctionManagerCommand _functionManagerCmd;

        /// <summary>
        /// FunctionManagerViewModel
        /// </summary>
        public PanelData FxPanelData
        {
            get => _fxPanelData;
            set { if (Equals(_fxPanelData, value)) return; _fxPanelData = value; OnPropertyChanged(); }
        }

        private PanelData _fxPanelData;

        /// <summary>
        /// Visibility of content grid for function manager
        /// </summary>
        public Visibility VisibilityPanelFunctionManager
        {
            get => _visibilityPanelFunctionManager;
            set
            {
                if (_visibilityPanelFunctionManager == value) return;
                _visibilityPanelFunctionManager = value;
                OnPropertyChanged();
            }
        }

        private Visibility _visibilityPanelFunctionManager;

        public bool RibbonPanelFunctionManager
        {
            get => _ribbonPanelFunctionManager;
            set
            {
                if (_ribbonPanelFunctionManager == value) return;
                _ribbonPanelFunctionManager = value;
                OnPropertyChanged();
            }
        }

        private bool _ribbonPanelFunctionManager;
        #endregion

        #region Methods

        /// <summary>
        /// Populate PanelData from a function. Converting it and update view model. 
        /// </summary>
        public void ShowFunctionManager(string pn, IFunction iFx = null, int? subType = null)
        {
            // A second function cannot open while the function manager panel is current. The
            // request is dropped without entering the waiting state.
            if (_currentPanel == PanelTypeEnum.P03_FunctionManager)
            {
                //DO NOT OPEN.
                return;
            }

            // Part numbers that FunctionManagerHelper does not manage are ignored before
            // SetWaiting, so no ResetWaiting is needed on this path.
            if (!FunctionManagerHelper.IsFunctionManaged(pn))
            {
                return;
            }

            SetWaiting($"Opening {pn}");
            // iLoc is captured inside the first dispatcher call and read in the second, so the
            // details panel is removed and the selected location read before the panel data is
            // built.
            ILocation iLoc = null;
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                MainPanel.RemovePanelDetails();
                iLoc = MainPanel.GetLocationSelected();
            }, DispatcherPriority.Normal);

            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                // The shared FxPanelData is handed to the helper together with the part number,
                // the optional existing function and the subType. The panel switches only when it
                // reports Valid afterwards.
                FunctionManagerHelper.GetPanelData(this, pn, iFx, subType, FxPanelData);
                if (FxPanelData.Valid())
                {
                    FxPanelData.Vm.InitLocation(iLoc);
                    ChangePanel(PanelTypeEnum.P03_FunctionManager);
                }

            }, DispatcherPriority.Normal);

            // This runs whether or not the panel was valid. When it was, ChangePanel has already
            // reset waiting once.
            ResetWaiting();
        }

        #endregion

        #region Command

        /// <summary>
        /// Function manager ribbon commands. Besides the named cases, any other string is taken as
        /// a function part number to open.
        /// </summary>
        public void FunctionManagerCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Return":
                    bool? result = WorkSpace.Dialog.ShowDialogInfo((string)Keys.Application.Message.Info.Save, DialogChoices.YesNoCancel);
                    // YesNoCancel: a null result means cancel, and the function stays open. Yes
                    // saves and No discards, passed as the save flag to Close.
                    if (!result.HasValue) return;
                    bool save = result.Value;
                    SetWaiting("Closing");

                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        // The function view model is closed before its panel data is deleted. Both
                        // calls tolerate a missing FxPanelData or Vm.
                        FxPanelData?.Vm?.Close(save);
                        FxPanelData?.Delete();

                    }, DispatcherPriority.Normal);


                    // ChangePanel hides the function manager, shows the main panel and ends the
                    // waiting state that started with SetWaiting("Closing").
                    ChangePanel(PanelTypeEnum.P00_MainPanel);
                    break;

                case "SaveAndReturn":
                    SetWaiting("Closing");

                    Application.Current.InvokeIfNotNullAndRequired(() =>
                    {
                        FxPanelData?.Vm?.Close(true);
                        FxPanelData?.Delete();

                    }, DispatcherPriority.Normal);

                    ChangePanel(PanelTypeEnum.P00_MainPanel);
                    break;

                case "FxAlarmSmoke":
                    // Smoke and water alarms both open the "FxAlarm" part number. They differ only
                    // in the subType passed to ShowFunctionManager.
                    ShowFunctionManager("FxAlarm", null, 0x02);
                    break;

                case "FxAlarmWater":
                    ShowFunctionManager("FxAlarm", null, 0x03);
                    break;

                case "Help":
                    // The help topic depends on the context: "ModuleManager" while its ribbon is
                    // shown, the open function's part number when a function view model exists,
                    // and "Main" otherwise.
                    if (ModuleManagerRibbon)
                    {
                        WebHelper.OpenHelper("ModuleManager");
                    }
                    else
                    {
                        if(FxPanelData.Vm != null)
                        {
                            WebHelper.OpenHelper(FxPanelData.Vm.FxBaseModel.RawFunction.GetPartNumber());
                        }   
                        else
                        {
                            WebHelper.OpenHelper("Main");
                        }
                        
                    }
                    break;

                default: //Show Selected Function
                    // Unmanaged strings are filtered out by ShowFunctionManager, so a stray
                    // command does nothing.
                    ShowFunctionManager(cmd);
                    break;
            }
        }
        #endregion Command
        #endregion

        #region GatewayBacnet
        //Init Gateway Bacnet
        private void InitGatewayBacnet()
        {
            // Only the command object is created here. The BACnet panel itself is built on each
            // Show.
            GatewayBacnetCmd = new GatewayBacnetCommand(this);
            PanelGatewayBacnetVisibility = Visibility.Collapsed;
        }

        #region Properties

        /// <summary>
        /// GatewayBacnetCmd
        /// </summary>
        public GatewayBacnetCommand GatewayBacnetCmd
        {
            get => _GatewayBacnetCmd;
            set { if (Equals(_GatewayBacnetCmd, value)) return; _GatewayBacnetCmd = value; OnPropertyChanged(); }
        }

        private GatewayBacnetCommand _GatewayBacnetCmd;

        /// <summary>
        /// GatewayBacnetViewModel
        /// </summary>
        public IGatewayBacnet PanelGatewayBacnet
        {
            get => _PanelGatewayBacnet;
            set { if (Equals(_PanelGatewayBacnet, value)) return; _PanelGatewayBacnet = value; OnPropertyChanged(); }
        }

        private IGatewayBacnet _PanelGatewayBacnet;

        /// <summary>
        /// Visibility of Panel for GatewayBacnet Panel
        /// </summary>
        public Visibility PanelGatewayBacnetVisibility
        {
            get => _PanelGatewayBacnetVisibility;
            set
            {
                if (_PanelGatewayBacnetVisibility == value) return;
                _PanelGatewayBacnetVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _PanelGatewayBacnetVisibility;

        /// <summary>
        /// Visibility of Ribbon for GatewayBacnet Panel
        /// </summary>
        public bool RibbonPanelGatewayBacnet
        {
            get => _RibbonPanelGatewayBacnet;
            set
            {
                if (_RibbonPanelGatewayBacnet == value) return;
                _RibbonPanelGatewayBacnet = value;
                OnPropertyChanged();
            }
        }

        private bool _RibbonPanelGatewayBacnet;

        #endregion

        #region Command

        public void GatewayBacnetCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Show":
                    // Each Show builds a new panel instance, replacing any previous one, before
                    // switching to the BACnet panel.
                    PanelGatewayBacnet = new GatewayBacnetUc(MainPanel);
                    ChangePanel(PanelTypeEnum.P05_GatewayBacnet);
                    break;

                case "Return":

                    // The panel switch does not happen here. The close request carries the save
                    // flag, and only the matching close-done event, handled in
                    // OnGatewayBacnetCloseDoneEvent, returns to the previous panel.
                    EvtService.Publish(new GatewayBacnetCloseRequestEvent(false));

                    break;

                case "SaveAndReturn":

                    EvtService.Publish(new GatewayBacnetCloseRequestEvent(true));

                    break;

                case "ProjectSettings":

                    Window winGatewayBacnetSettings = new BacnetSettings();
                    winGatewayBacnetSettings.Owner = Application.Current.MainWindow;
                    winGatewayBacnetSettings.ShowDialog();
                    // The modal settings window closes before warnings are recomputed.
                    // PanelGatewayBacnet must already be set by an earlier Show.
                    PanelGatewayBacnet.GetViewModelBase().UpdateWarning();
                    break;

                case "Check":
                    // Check and both reports are published as ribbon command events for the open
                    // BACnet panel to handle. Nothing is returned to this class.
                    EvtService.Publish(new GatewayBacnetRibbonCommandEvent( GatewayBacnetRibbonCommandEnum.Check ));
                    break;

                case "ReportPdf":
                    EvtService.Publish(new GatewayBacnetRibbonCommandEvent( GatewayBacnetRibbonCommandEnum.ReportPdf ));
                    break;

                case "ReportEde":
                    EvtService.Publish(new GatewayBacnetRibbonCommandEvent(GatewayBacnetRibbonCommandEnum.ReportEde));
                    break;

                default:
                    break;
            }
        }
        #endregion
        #endregion

        #region GatewayModbus
        //Init Gateway Modbus
        private void InitGatewayModbus()
        {
            // Only the command object is created here. The Modbus panel itself is built on each
            // Show.
            GatewayModbusCmd = new GatewayModbusCommand(this);
            PanelGatewayModbusVisibility = Visibility.Collapsed;
        }

        #region Properties

        /// <summary>
        /// GatewayModbusCmd
        /// </summary>
        public GatewayModbusCommand GatewayModbusCmd
        {
            get => _GatewayModbusCmd;
            set { if (Equals(_GatewayModbusCmd, value)) return; _GatewayModbusCmd = value; OnPropertyChanged(); }
        }

        private GatewayModbusCommand _GatewayModbusCmd;

        /// <summary>
        /// GatewayModbusViewModel
        /// </summary>
        public IGatewayModbus PanelGatewayModbus
        {
            get => _PanelGatewayModbus;
            set { if (Equals(_PanelGatewayModbus, value)) return; _PanelGatewayModbus = value; OnPropertyChanged(); }
        }

        private IGatewayModbus _PanelGatewayModbus;

        /// <summary>
        /// Visibility of 'Content Grid'
        /// </summary>
        public Visibility PanelGatewayModbusVisibility
        {
            get => _PanelGatewayModbusVisibility;
            set
            {
                if (_PanelGatewayModbusVisibility == value) return;
                _PanelGatewayModbusVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _PanelGatewayModbusVisibility;

        /// <summary>
        /// Visibility of Ribbon for GatewayModbus Panel
        /// </summary>
        public bool RibbonPanelGatewayModbus
        {
            get => _RibbonPanelGatewayModbus;
            set
            {
                if (_RibbonPanelGatewayModbus == value) return;
                _RibbonPanelGatewayModbus = value;
                OnPropertyChanged();
            }
        }

        private bool _RibbonPanelGatewayModbus;

        /// <summary>
        /// The three driver flags and their tooltips start false and null. This class exposes them
        /// but does not compute them.
        /// </summary>
        public bool IsEnabledDriverA
        {
            get => _IsEnabledDriverA;
            set
            {
                if (_IsEnabledDriverA == value) return;
                _IsEnabledDriverA = value;
                OnPropertyChanged();
            }
        }

        private bool _IsEnabledDriverA = false;

        public bool IsEnabledDriverB
        {
            get => _IsEnabledDriverB;
            set
            {
                if (_IsEnabledDriverB == value) return;
                _IsEnabledDriverB = value;
                OnPropertyChanged();
            }
        }

        private bool _IsEnabledDriverB = false;

        public bool IsEnabledDriverC
        {
            get => _IsEnabledDriverC;
            set
            {
                if (_IsEnabledDriverC == value) return;
                _IsEnabledDriverC = value;
                OnPropertyChanged();
            }
        }

        private bool _IsEnabledDriverC = false;

        public string TooltipDriverA
        {
            get => _TooltipDriverA;
            set
            {
                if (string.Equals(_TooltipDriverA, value, StringComparison.Ordinal)) return;
                _TooltipDriverA = value;
                OnPropertyChanged();
            }
        }

        private string _TooltipDriverA;

        public string TooltipDriverB
        {
            get => _TooltipDriverB;
            set
            {
                if (string.Equals(_TooltipDriverB, value, StringComparison.Ordinal)) return;
                _TooltipDriverB = value;
                OnPropertyChanged();
            }
        }

        private string _TooltipDriverB;

        public string TooltipDriverC
        {
            get => _TooltipDriverC;
            set
            {
                if (string.Equals(_TooltipDriverC, value, StringComparison.Ordinal)) return;
                _TooltipDriverC = value;
                OnPropertyChanged();
            }
        }

        private string _TooltipDriverC;

        #endregion

        #region Command

        public void GatewayModbusCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Show":
                    // The Modbus panel is built with both MainPanel and this view model, replacing
                    // any previous instance, and then shown.
                    PanelGatewayModbus = new GatewayModbusUc(MainPanel, this);
                    ChangePanel(PanelTypeEnum.P06_GatewayModbus);
                    break;

                case "Return":

                    // As with BACnet, only the close-done event switches panels, through
                    // OnGatewayModbusCloseDoneEvent, so the gateway decides when closing is
                    // finished.
                    EvtService.Publish(new GatewayModbusCloseRequestEvent(false));

                    break;

                case "SaveAndReturn":

                    EvtService.Publish(new GatewayModbusCloseRequestEvent(true));

                    break;

                case "ProjectSettings":

                    Window winGatewayModbusSettings = new ModbusSettings();
                    winGatewayModbusSettings.Owner = Application.Current.MainWindow;
                    winGatewayModbusSettings.ShowDialog();
                    // After the modal settings window closes, each of the three driver downloads
                    // is re-checked and then the warnings are updated. PanelGatewayModbus must
                    // already exist from an earlier Show.
                    PanelGatewayModbus.GetViewModelBase().CheckDownloadDriverA();
                    PanelGatewayModbus.GetViewModelBase().CheckDownloadDriverB();
                    PanelGatewayModbus.GetViewModelBase().CheckDownloadDriverC();
                    PanelGatewayModbus.GetViewModelBase().UpdateWarning();
                    break;

                case "Regenerate":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.Regenerate ));
                    break;
                case "Check":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.Check ));
                    break;

                case "CreateCsv":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.CreateCsv ));
                    break;

                case "Report":
                    // The ribbon command string "Report" maps to the ReportPdf event value.
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.ReportPdf ));
                    break;


                case "DriverA":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.DriverA ));
                    break;

                case "DriverB":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.DriverB ));
                    break;

                case "DriverC":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.DriverC ));
                    break;

                case "ResetSlaveAddress":
                    EvtService.Publish(new GatewayModbusRibbonCommandEvent( GatewayModbusRibbonCommandEnum.ResetSlaveAddress ));

                    break;

                default:
                    break;
            }
        }

        #endregion

        #endregion

        #region MainPanel

        private void InitMainPanel()
        {
            // Only the download command object is created. MainPanel itself is constructed by the
            // caller just before.
            DownloadCmd = new DownloadCommand(this);
        }

        #region Properties

        /// <summary>
        /// DownloadCmd
        /// </summary>
        public DownloadCommand DownloadCmd
        {
            get => _downloadCmd;
            set { if (Equals(_downloadCmd, value)) return; _downloadCmd = value; OnPropertyChanged(); }
        }

        private DownloadCommand _downloadCmd;

        /// <summary>
        /// MainPanelViewModel
        /// </summary>
        public MainPanelViewModel MainPanel
        {
            get => _mainPanel;
            set { if (Equals(_mainPanel, value)) return; _mainPanel = value; OnPropertyChanged(); }
        }

        private MainPanelViewModel _mainPanel;

        /// <summary>
        /// Visibility of content grid
        /// </summary>
        public Visibility MainPanelVisibility
        {
            get => _mainPanelVisibility;
            set
            {
                if (_mainPanelVisibility == value) return;
                _mainPanelVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _mainPanelVisibility = Visibility.Collapsed;

        /// <summary>
        /// Visibility Ribbon
        /// </summary>
        public bool MainPanelRibbon
        {
            get => _mainPanelRibbon;
            set
            {
                if (_mainPanelRibbon == value) return;
                _mainPanelRibbon = value;
                OnPropertyChanged();
            }
        }

        private bool _mainPanelRibbon = true;

        /// <summary>
        /// Visibility Ribbon
        /// </summary>
        public bool RibbonAddFunction
        {
            // While this is true, ChangePanel records P00_MainPanelFunctiion as the panel being
            // left. That variant shows the main content grid with this ribbon instead of
            // MainPanelRibbon.
            get => _RibbonAddFunction;
            set
            {
                if (_RibbonAddFunction == value) return;
                _RibbonAddFunction = value;
                OnPropertyChanged();
            }
        }

        private bool _RibbonAddFunction = false;

        #region Download Options

        /// <summary>
        /// The eight download option flags all start false, and GetDownloadOptions packs them into
        /// one integer per Download command.
        /// </summary>
        public bool DownloadOrphanWiDup
        {
            get => _DownloadOrphanWiDup;
            set
            {
                if (_DownloadOrphanWiDup == value) return;
                _DownloadOrphanWiDup = value;
                OnPropertyChanged();
            }
        }

        private bool _DownloadOrphanWiDup = false;

        public bool DownloadWriteEepromSmart
        {
            get => _DownloadWriteEepromSmart;
            set
            {
                if (_DownloadWriteEepromSmart == value) return;
                _DownloadWriteEepromSmart = value;
                OnPropertyChanged();
            }
        }

        private bool _DownloadWriteEepromSmart = false;

        public bool DownloadWriteEepromWiDup
        {
            get => _DownloadWriteEepromWiDup;
            set
            {
                if (_DownloadWriteEepromWiDup == value) return;
                _DownloadWriteEepromWiDup = value;
                OnPropertyChanged();
            }
        }

        private bool _DownloadWriteEepromWiDup = false;

        public bool DownloadWriteEepromRadio
        {
            get => _DownloadWriteEepromRadio;
            set
            {
                if (_DownloadWriteEepromRadio == value) return;
                _DownloadWriteEepromRadio = value;
                OnPropertyChanged();
            }
        }
        
        private bool _DownloadWriteEepromRadio = false;

        public bool DownloadSkipDownloadFile
        {
            get => _DownloadSkipDownloadFile;
            set
            {
                if (_DownloadSkipDownloadFile == value) return;
                _DownloadSkipDownloadFile = value;
                OnPropertyChanged();
            }
        }
        private bool _DownloadSkipDownloadFile = false;

        public bool DownloadSkipActivate
        {
            get => _DownloadSkipActivate;
            set
            {
                if (_DownloadSkipActivate == value) return;
                _DownloadSkipActivate = value;
                OnPropertyChanged();
            }
        }
        private bool _DownloadSkipActivate = false;

        public bool DownloadSkipHsBusProgramming
        {
            get => _DownloadSkipHsBusProgramming;
            set
            {
                if (_DownloadSkipHsBusProgramming == value) return;
                _DownloadSkipHsBusProgramming = value;
                OnPropertyChanged();
            }
        }

        private bool _DownloadSkipHsBusProgramming = false;

        public bool DownloadSkipRestore
        {
            get => _DownloadSkipRestore;
            set
            {
                if (_DownloadSkipRestore == value) return;
                _DownloadSkipRestore = value;
                OnPropertyChanged();
            }
        }

        private bool _DownloadSkipRestore = false;

        /// <summary>
        /// Each flag sets one bit, and the bits are not in declaration order: SkipHsBusProgramming
        /// is 0x80 and SkipRestore is 0x40. For example, WriteEepromSmart plus SkipRestore gives
        /// 0x02 | 0x40 = 0x42 = 66. All false gives 0.
        /// </summary>
        private int GetDownloadOptions()
        {
            int value = 0;
            value |= DownloadOrphanWiDup == true ? 0x01 : 0;
            value |= DownloadWriteEepromSmart == true ? 0x02 : 0;
            value |= DownloadWriteEepromWiDup == true ? 0x04 : 0;
            value |= DownloadWriteEepromRadio == true ? 0x08 : 0;
            value |= DownloadSkipDownloadFile == true ? 0x10 : 0;
            value |= DownloadSkipActivate == true ? 0x20 : 0;
            value |= DownloadSkipHsBusProgramming == true ? 0x80 : 0;
            value |= DownloadSkipRestore == true ? 0x40 : 0;
            return value;
        }
        #endregion

        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        #endregion

        #region Command

        /// <summary>
        /// Download ribbon commands. "Compile" requests a compile and then logs database and signal
        /// statistics; "Download" checks the global settings and then requests a download with the
        /// option bits.
        /// </summary>
        public void DownloadCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;
            switch (cmd)
            {
                case "Compile":

                    MainPanel.FileRequest(FileRequestEnum.FileCompile);

                    // All signals are read from the project singleton right after the compile
                    // request is issued, and that one set feeds both statistics below.
                    HashSet<ISignal> allSignal = Project.GetAllSignals();

                    // Only signals whose log setting is not Disable count toward the historical
                    // database estimate.
                    var signalCanLog = allSignal.Where(o => o.LogSettings != FENTATIA.Common.LogSignal.LogSignalSettings.Disable).ToList();

                    if (signalCanLog.Count > 0)
                    {
                        // The space calculation runs first, and the three CalcSpace values read
                        // below come from MainPanel after that call.
                        MainPanel.CalcoloSpazioDB(signalCanLog);

                        string Punctualpar = (string)Keys.Database.DatabaseInfo.HistoricaldataPunctual + ": ";
                        string Dailypar = (string)Keys.Database.DatabaseInfo.HistoricaldataDaily + ": ";
                        string Monthlypar = (string)Keys.Database.DatabaseInfo.HistoricaldataMonthly + ": ";

                        _log.AddInfo(Punctualpar + MainPanel.CalcSpacePunctual_DD, new[] { "DbInfo" });
                        _log.AddInfo(Dailypar + MainPanel.CalcSpaceDaily_DD, new[] { "DbInfo" });
                        _log.AddInfo(Monthlypar + MainPanel.CalcSpaceMonthly_MM, new[] { "DbInfo" });

                        // The events note is added only when MainPanel reports an event log, and
                        // only when at least one signal is loggable.
                        if (MainPanel.IsEventLogPresent)
                        {
                            _log.AddInfo((string)Keys.Database.DatabaseInfo.EventsNote, new[] { "DbInfo" });
                        }

                    }

                    // A signal counts as used when its used status has the CfgSignal flag, and
                    // only that count is checked against the limit.
                    var signalListUsed = allSignal.Where(o => o.GetUsedStatus().HasFlag(UsedEnum.CfgSignal)).ToList();

                    if (signalListUsed.Count > 0)
                    {
                        _log.AddInfo((string)Keys.Compile.Infos.PlantTotalSignalsUsed + ": " + signalListUsed.Count.ToString(), new[] { "Compile" });

                        // The limit is exclusive. 5000 used signals log only the total, while 5001
                        // also logs an error ending in "(5001 / 5000)".
                        if (signalListUsed.Count > 5000)
                        {
                            _log.AddError((string)Keys.Compile.Errors.MaxCfgSignalsReached + "(" + signalListUsed.Count + " / 5000)",
                                new [] { "Compile" });
                        }
                    }

                    break;
                case "Download":

                    // An empty global name or user path shows the compile-first warning and aborts
                    // before any download request.
                    if ( string.IsNullOrEmpty(WorkSpace.GetGlobalSettings().GlobalName) || string.IsNullOrEmpty(WorkSpace.GetGlobalSettings().PathUser))
                    {
                        WorkSpace.Dialog.ShowDialogWarning( Showdlg.WarnCompileProjectBefore.Localize(), DialogChoices.Ok);
                        break;
                    }
                        
                    // No file path is given. The packed option bits from GetDownloadOptions are
                    // the only extra input.
                    MainPanel.FileRequest(FileRequestEnum.FileDownload, null, GetDownloadOptions());
                    break;

            }
        }
        #endregion
        #endregion

        #region ModuleManager
        //Init Module Manager
        private void InitModuleManager()
        {
            // Only the module command object is created. ModuleManager itself is built in the
            // constructor with MainPanel.
            ModuleCmd = new ModuleCommand(this);
        }

        #region Properties

        /// <summary>
        /// ModuleCmd
        /// </summary>
        public ModuleCommand ModuleCmd
        {
            get => _moduleCmd;
            set { if (Equals(_moduleCmd, value)) return; _moduleCmd = value; OnPropertyChanged(); }
        }

        private ModuleCommand _moduleCmd;

        /// <summary>
        /// ModuleManagerViewModel
        /// </summary>
        public ModuleManagerViewModel ModuleManager
        {
            get => _moduleManager;
            set { if (Equals(_moduleManager, value)) return; _moduleManager = value; OnPropertyChanged(); }
        }

        private ModuleManagerViewModel _moduleManager;

        /// <summary>
        /// Visibility of 'Content Grid'
        /// </summary>
        public Visibility ModuleManagerVisibility
        {
            get => _moduleManagerVisibility;
            set
            {
                if (_moduleManagerVisibility == value) return;
                _moduleManagerVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _moduleManagerVisibility = Visibility.Collapsed;

        /// <summary>
        /// Visibility Ribbon
        /// </summary>
        public bool ModuleManagerRibbon
        {
            get => _moduleManagerRibbon;
            set
            {
                if (_moduleManagerRibbon == value) return;
                _moduleManagerRibbon = value;
                OnPropertyChanged();
            }
        }

        private bool _moduleManagerRibbon = false;

        #endregion

        #region Command

        /// <summary>
        /// Module manager ribbon commands. Strings that match no case fall through the switch
        /// without effect.
        /// </summary>
        public void ModuleCmdExecute(string cmd)
        {
            if( string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "Show":
                    // The main panel's details are removed and the module manager opened before
                    // the panel switch makes it visible.
                    MainPanel.RemovePanelDetails();
                    ModuleManager.Open();
                    ChangePanel(PanelTypeEnum.P02_ModuleManager);
                    break;

                case "Return":
                    // Return and SaveAndReturn only ask ModuleManager to close with or without
                    // saving. Unlike Show, no panel switch happens here.
                    ModuleManager.Close( false );
                    break;
                case "SaveAndReturn":
                    ModuleManager.Close( true );
                    break;
                case "FullDiscovery":
                    ModuleManager.RibbonCommand( RibbonCmdEnum.DiscoveryFull); 
                    break;
                case "QuickDiscovery":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.DiscoveryQuick);
                    break;
                case "GwDali2Discovery":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.DiscoveryGwDali2);
                    break;

                case "LoraImport":
                    
                    // The filter lists .zip under two labels and defaults to zip. Only a confirmed
                    // dialog (true) imports; cancel or close returns null or false.
                    Microsoft.Win32.OpenFileDialog openFileDialogLora = new Microsoft.Win32.OpenFileDialog();
                    openFileDialogLora.Filter = "File UCS (*.zip)|*.zip|File Zip (*.zip)|*.zip";
                    openFileDialogLora.DefaultExt = "zip";
                    var resultDialogLora = openFileDialogLora.ShowDialog();
                    if (resultDialogLora == true)
                    {
                        ModuleManager.ExecuteLoraImport( openFileDialogLora.FileName );
                    }
                    break;

                case "ExcelGet":
                    // A null result, or one missing its folder or name, skips saving the template.
                    // Otherwise the path is rebuilt from the folder and name.
                    FileInfo saveFile = WorkSpace.Dialog.GetSaveFileDialog(".xlsm", "*.xlsm|*.xlsm", "Template Excel");
                    if(saveFile == null || string.IsNullOrEmpty(saveFile.DirectoryName) || string.IsNullOrEmpty(saveFile.Name)) break;
                    ExcelManager.SaveTemplateFile(Path.Combine(saveFile.DirectoryName, saveFile.Name));
                    break;

                case "ExcelImport":
                    Microsoft.Win32.OpenFileDialog openFileDialogExcel = new Microsoft.Win32.OpenFileDialog();
                    openFileDialogExcel.Filter = "File Excel (*.xlsm)|*.xlsm";
                    openFileDialogExcel.DefaultExt = "xlsm";
                    // Both outcomes are logged under the ModuleManager tag, and the import runs
                    // only on a confirmed selection.
                    bool? result = openFileDialogExcel.ShowDialog();
                    if (result == true)
                    {
                        Logger.AddInfo("Selected excel file name=" + openFileDialogExcel.FileName, new []{"ModuleManager"});
                         
                        ModuleManager.ExecuteExcelImport(openFileDialogExcel.FileName);
                        
                    }else {
                        Logger.AddInfo("Selected excel file is null", new[] {"ModuleManager"});
                    }
                    break;

                case "AddDali2GW":
                    // Each Add command maps one-to-one to a RibbonCmdEnum value that ModuleManager
                    // handles.
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddGatewayDali2);
                    break;

                case "AddRs485A":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetRTURS485A);
                    break;

                case "AddRs485B":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetRTURS485B);
                    break;

                case "AddSH2MCG24":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetSH2MCG24);
                    break;

                case "AddSBP2MCG324":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetSBP2MCG324);
                    break;

                case "AddSH2DUG24":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetSH2DUG24);
                    break;

                case "AddSH2WBU230N":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetSH2WBU230N);
                    break;

                case "AddUWPML1":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetUwpmL1);
                    break;

                case "AddUWPML2":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddSubnetUwpmL2);
                    break;

                case "AddConverterTcp":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddModbusConverterTcp);
                    break;

                case "AddConverterOverTcp":
                    ModuleManager.RibbonCommand(RibbonCmdEnum.AddModbusConverterOverTcp);
                    break;
            }
        }

        /// <summary>
        /// This is a static shortcut to the Excel manager singleton, used by the ExcelGet command.
        /// </summary>
        private static ExcelManager ExcelManager => ExcelManager.Instance;
        private static PdfManager PdfManager
        {
            get => PdfManager.Instance;
        }
        #endregion

        #endregion

        #region Cambio Visibilità panel principale di default

        /// <summary>
        /// _currentPanel is the panel now shown. _lastPanel is the panel shown before the last
        /// switch, and it is the target of P08_ReturnBack.
        /// </summary>
        private PanelTypeEnum _currentPanel;
        private PanelTypeEnum _lastPanel;

        /// <summary>
        /// The panel switch runs in four steps: resolve P08_ReturnBack to _lastPanel, record the
        /// panel being left, hide every grid and ribbon, then show the target. Example: main panel
        /// to function manager sets _lastPanel to P00_MainPanel, and a later ReturnBack shows the
        /// main panel again and records P03.
        /// </summary>
        public void ChangePanel(PanelTypeEnum panel)
        {
            if (_lastPanel == panel)
            {
                ResetWaiting();
            }

            PanelTypeEnum newPanel = panel;
            if (panel == PanelTypeEnum.P08_ReturnBack)
            {
                // ReturnBack must be resolved here, before _lastPanel is overwritten just below,
                // or the switch would target the panel being left.
                newPanel = _lastPanel;
            }

            // The panel being left is identified from whichever ribbon flag is on, in this
            // priority order, rather than from _currentPanel. When no flag is set, it counts as
            // the main panel.
            if (RibbonAddFunction)
            {
                _lastPanel = PanelTypeEnum.P00_MainPanelFunctiion;
            }
            else if (ModuleManagerRibbon)
            {
                _lastPanel = PanelTypeEnum.P02_ModuleManager;
            }
            else if (RibbonPanelFunctionManager)
            {
                _lastPanel = PanelTypeEnum.P03_FunctionManager;
            }
            else if (RibbonPanelGatewayBacnet)
            {
                _lastPanel = PanelTypeEnum.P05_GatewayBacnet;
            }
            else if (RibbonPanelGatewayModbus)
            {
                _lastPanel = PanelTypeEnum.P06_GatewayModbus;
            }
            else
            {
                _lastPanel = PanelTypeEnum.P00_MainPanel;
            }

            // Everything is hidden before the target is shown, so exactly one content grid and one
            // ribbon end up visible.
            MainPanelVisibility = Visibility.Collapsed;
            MainPanelRibbon = false;
            RibbonAddFunction = false;
            ModuleManagerVisibility = Visibility.Collapsed;
            ModuleManagerRibbon = false;
            VisibilityPanelFunctionManager = Visibility.Collapsed;
            RibbonPanelFunctionManager = false;
            PanelGatewayBacnetVisibility = Visibility.Collapsed;
            RibbonPanelGatewayBacnet = false;
            PanelGatewayModbusVisibility = Visibility.Collapsed;
            RibbonPanelGatewayModbus = false;

            switch (newPanel)
            {
                case PanelTypeEnum.P00_MainPanel:
                // Values with no case, including P00_MainPanel, fall back to the main panel.
                default:
                    MainPanelVisibility = Visibility.Visible;
                    MainPanelRibbon = true;
                    _currentPanel = PanelTypeEnum.P00_MainPanel;
                    break;
                case PanelTypeEnum.P00_MainPanelFunctiion:
                    // This variant shows the main content grid with the add-function ribbon
                    // instead of MainPanelRibbon.
                    MainPanelVisibility = Visibility.Visible;
                    RibbonAddFunction = true;
                    _currentPanel = PanelTypeEnum.P00_MainPanelFunctiion;
                    break;
                case PanelTypeEnum.P02_ModuleManager:
                    ModuleManagerVisibility = Visibility.Visible;
                    ModuleManagerRibbon = true;
                    _currentPanel = PanelTypeEnum.P02_ModuleManager;
                    break;
                case PanelTypeEnum.P03_FunctionManager:
                    VisibilityPanelFunctionManager = Visibility.Visible;
                    RibbonPanelFunctionManager = true;
                    _currentPanel = PanelTypeEnum.P03_FunctionManager;
                    break;
                case PanelTypeEnum.P05_GatewayBacnet:
                    PanelGatewayBacnetVisibility = Visibility.Visible;
                    RibbonPanelGatewayBacnet = true;
                    _currentPanel = PanelTypeEnum.P05_GatewayBacnet;
                    break;
                case PanelTypeEnum.P06_GatewayModbus:
                    PanelGatewayModbusVisibility = Visibility.Visible;
                    RibbonPanelGatewayModbus = true;
                    _currentPanel = PanelTypeEnum.P06_GatewayModbus;
                    break;
            }

            // The waiting state always ends after a switch, including switches that
            // ShowFunctionManager or the close commands started with SetWaiting.
            ResetWaiting();
        }

        private void OnGatewayModbusCloseDoneEvent(IEventArgs ea)
        {
            // The subscription is by event name string, so the type is checked again. The return
            // goes to whatever panel was shown before the gateway.
            if (ea.Event is GatewayModbusCloseDoneEvent )
            {
                ChangePanel(PanelTypeEnum.P08_ReturnBack);
            }
        }

        /// <summary>
        /// A backup or restore started or ended on the controller: the status bar shows it.
        /// </summary>
        private void OnDisasterRecoveryOperationRunning(IEventArgs ea)
        {
            if (ea.Event is FENTATIA.Model.CtrlManager.Events.DisasterRecoveryOperationRunningEvent)
            {
                // Only the backup/restore status item is refreshed here, not the full
                // UpdateEnableCommands pass.
                BarBackupRestore.Update(CtrlManager.BarBackupRestore);
            }
        }

        private void OnGatewayBacnetCloseDoneEvent(IEventArgs ea)
        {
            if (ea.Event is GatewayBacnetCloseDoneEvent )
            {
                ChangePanel(PanelTypeEnum.P08_ReturnBack);
            }
        }

        #endregion

        #region Project Manager
        //Init Project Manager
        private void InitProjectManager()
        {
            // Only the project command object is created, early in the constructor, right after
            // MultiProject.
            ProjectCmd = new ProjectCommand(this);
        }

        #region Properties

        /// <summary>
        /// ProjectCmd
        /// </summary>
        public ProjectCommand ProjectCmd
        {
            get => _projectCmd;
            set { if (Equals(_projectCmd, value)) return; _projectCmd = value; OnPropertyChanged(); }
        }

        private ProjectCommand _projectCmd;

        #endregion

        #region Command

        public void ProjectCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))
                return;
            // The File tab closes as the command starts, so it is not left over the loaded project.
            ApplicationMenuIsOpen = false;
            // Closing the menu has already run the ApplicationMenuIsOpen sequence: command
            // refresh, OnChangeSettings, and any pending OpenFileName open. All of that happens
            // before the file request below.
            switch (cmd)
            {
                case "ProjectNew":
                    MainPanel.FileRequest(FileRequestEnum.FileOpenNew);
                    break;
                case "ProjectOpen":
                    // No path is passed for ProjectOpen, unlike the constructor's command-line
                    // open and the menu-close open, which both pass a file name.
                    MainPanel.FileRequest(FileRequestEnum.FileOpen);

                    break;
                case "ProjectImportUwp3":
                    MainPanel.FileRequest(FileRequestEnum.FileImportUwp3);
                    break;
                case "ProjectSave":
                    MainPanel.FileRequest(FileRequestEnum.FileSave);
                    break;
                case "ProjectSaveAs":
                    MainPanel.FileRequest(FileRequestEnum.FileSaveAs);
                    break;
            }
        }
        #endregion

        #endregion
    }
}
