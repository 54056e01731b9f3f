/*
 * Declares the backing fields for the main view model's commands, status indicators, panel
 * visibilities and window placement, and keeps part of the document in step with edits made in the
 * view. When the project name or controller password property changes, OnPropertyChanged copies
 * the new value into the current installation's document. The name change also flags the
 * configuration as changed and as needing compilation. Two handlers listen to property changes on
 * the current installation and on its context, then ask the affected command groups to re-evaluate
 * whether they can run.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;

using SxTOOL.Commands;

using FENTATIA.Localization.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

#endregion Using Directives

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Window loading, window closing and opening a recent file each have their own command
        /// type; every other command field below is a CustomizableCommand.
        /// </summary>
        private MainWindowLoaded _mainWindowLoaded;
        private MainWindowClosing _mainWindowClosing;
        private OpenRecentFileCommand _openRecentFile;
        private CustomizableCommand _resetCurrentSubProjectCommand;
        private CustomizableCommand _globalNewCommand;
        private CustomizableCommand _openCommand;
        private CustomizableCommand _saveCommand;
        private CustomizableCommand _saveAsCommand;
        private CustomizableCommand _importSxWebFileCommand;
        private CustomizableCommand _importSccFileCommand;
        private CustomizableCommand _openModuleListReport;
        private CustomizableCommand _openBillOfMaterialsReport;
        private CustomizableCommand _openSimpleDuplineModuleReport;
        private CustomizableCommand _openFunctionListReport;
        private CustomizableCommand _openSignalsAddressEnergyReport;
        private CustomizableCommand _openModbusTCPIPMapReport;
        private CustomizableCommand _openBacnetManagementCommand;
        private CustomizableCommand _openBacnetReport;
        private CustomizableCommand _mathAnalogFx;
        private CustomizableCommand _analogPidFx;
        private CustomizableCommand _chillerFx;
        private CustomizableCommand _modbusOutputBridgeFx;
        private CustomizableCommand _modbusTcpOutputBridgeFx;
        private CustomizableCommand _remoteModbusVariableFx;
        private CustomizableCommand _analogueOutputFx;
        private CustomizableCommand _twinAnalogueOutputFx;
        private CustomizableCommand _twinDigitalOutputFx;
        private CustomizableCommand _twinDigitalOutputGroupFx;
        private CustomizableCommand _twinAnalogueOutputGroupFx;
        private CustomizableCommand _hourCountingFx;
        private CustomizableCommand _compileSubProject;
        private CustomizableCommand _connectDisconnectToController;
        private CustomizableCommand _removeContext;
        private CustomizableCommand _sendConfigurationToController;
        private CustomizableCommand _receiveConfigurationFromController;
        private CustomizableCommand _controllerDiscovery;
        private CustomizableCommand _cpyDiscovery;
        private CustomizableCommand _modulesDiscovery;
        private CustomizableCommand _orphanModulesDiscovery;
        private CustomizableCommand _moduleInLocationDiscovered;
        private CustomizableCommand _updateControllerFirmware;
        private CustomizableCommand _controllerReboot;
        private CustomizableCommand _controllerResetConfiguration;
        private CustomizableCommand _controllerFactoryReset;
        private CustomizableCommand _restoreCustom;
        private CustomizableCommand _saveCustom;
        private CustomizableCommand _controllerPassword;
        private CustomizableCommand _installationDebugWindow;
        private CustomizableCommand _dynDNSSetup;
        private CustomizableCommand _importSettings;
        private CustomizableCommand _exportSettings;
        private CustomizableCommand _debugFilter;
        private CustomizableCommand _createModbuscsvMap;
        private CustomizableCommand _createModbusFrameEditor;
        private CustomizableCommand _modbusDriverEditor;
        private CustomizableCommand _modbusConverter;
        private CustomizableCommand _generateParameters;
        private CustomizableCommand _parameterAccessPolicies;
        private CustomizableCommand _modbusManagement;
        private CustomizableCommand _exportDriver;
        private CustomizableCommand _importDriverFromNet;
        private CustomizableCommand _importDriverFromFileSystem;
        private CustomizableCommand _importDriverDctFromFileSystem;
        private CustomizableCommand _modbusTCPConnectionEditor;
        private CustomizableCommand _discoveryNetworkDevice;
        private CustomizableCommand _createEdeFile;
        private CustomizableCommand _eraseHistoryDatabase;
        private CustomizableCommand _eraseEventDatabase;
        private CustomizableCommand _deleteDatabaseManagement;
        private CustomizableCommand _databaseManagement;
        private CustomizableCommand _readDatabase;
        private CustomizableCommand _openWebUrlForReports;
        private CustomizableCommand _addCom1ModbusMaster;
        private CustomizableCommand _addCom1ModbusSlave;
        private CustomizableCommand _addCom2ModbusMaster;
        private CustomizableCommand _addCom2ModbusSlave;
        private CustomizableCommand _addTCPIPModbusMaster;
        private CustomizableCommand _addTCPIPModbusMasterDCT;
        private CustomizableCommand _addTCPIPModbusSlave;
        private CustomizableCommand _showSubnetModules;
        private CustomizableCommand _addMasterGenerator;
        private CustomizableCommand _addMasterGeneratorSimpleDupline;
        private CustomizableCommand _addMasterGeneratorWireless;
        private CustomizableCommand _addMasterGeneratorWirelessV2;
        private CustomizableCommand _addMasterGeneratorLora;
        private CustomizableCommand _addMasterGeneratorLoraNorthAmerica;
        private CustomizableCommand _addMasterGeneratorCarPark;
        private CustomizableCommand _addModule;
        private CustomizableCommand _addLocation;
        private CustomizableCommand _showModules;
        private CustomizableCommand _showLocations;
        private CustomizableCommand _showSignals;
        private CustomizableCommand _showFunctions;
        private CustomizableCommand _showLogs;
        private CustomizableCommand _hideLogs;
        private CustomizableCommand _hideSubnetModules;
        private CustomizableCommand _hideModules;
        private CustomizableCommand _hideLocations;
        private CustomizableCommand _hideSignals;
        private CustomizableCommand _hideAll;
        private CustomizableCommand _hideFunctions;
        private CustomizableCommand _openSubProjectSetup;
        private CustomizableCommand _openMasterProjectSettings;
        private CustomizableCommand _openTemplateProjectSettings;
        private CustomizableCommand _createNetworkFile;
        private CustomizableCommand _lightOnOffFx;
        private CustomizableCommand _lightDimmableFx;
        private CustomizableCommand _lightConstFx;
        private CustomizableCommand _lightDaliFx;
        private CustomizableCommand _lightDimmableCompatibilityFx;
        private CustomizableCommand _tempSysCoolFx;
        private CustomizableCommand _tempSysHeatFx;
        private CustomizableCommand _temperatureZoneFx;
        private CustomizableCommand _temperatureRegulationCompatibilityFx;
        private CustomizableCommand _digitalThermostatCompatibilityFx;
        private CustomizableCommand _restoreAll;
        private CustomizableCommand _intruderMainFx;
        private CustomizableCommand _intruderSecondaryFx;
        private CustomizableCommand _intruderSirenFx;
        private CustomizableCommand _carHeatingFx;
        private CustomizableCommand _rollerblindFx;
        private CustomizableCommand _rollerblindNoTiltFx;
        private CustomizableCommand _windowControlFx;
        private CustomizableCommand _rollerblindCompatibilityFx;
        private CustomizableCommand _windowCompatibilityFx;
        private CustomizableCommand _sequenceFx;
        private CustomizableCommand _dimmerSequenceFx;
        private CustomizableCommand _smokeAlarmFx;
        private CustomizableCommand _waterAlarmFx;
        private CustomizableCommand _multigateFx;
        private CustomizableCommand _analogComparatorFx;
        private CustomizableCommand _simulatedHabitationFx;
        private CustomizableCommand _timerDelayFx;
        private CustomizableCommand _timerRecyclingFx;
        private CustomizableCommand _timerIntervalFx;
        private CustomizableCommand _enableLiveSignals;
        private CustomizableCommand _disableLiveSignals;
        private CustomizableCommand _carparkDiagnosticManager;
        private CustomizableCommand _setControllerDateAndTime;
        private CustomizableCommand _disableWebServer;
        private CustomizableCommand _enableWebServer;
        private CustomizableCommand _schedulerFx;
        private CustomizableCommand _groupLightFx;
        private CustomizableCommand _counterFx;
        private CustomizableCommand _about;
        private CustomizableCommand _updateUwpTool;
        private CustomizableCommand _debugWindow;
        private CustomizableCommand _dpoFx;
        private CustomizableCommand _mzcFx;
        private CustomizableCommand _indicatorFx;
        private CustomizableCommand _fastDisplayFx;
        private CustomizableCommand _smsFunctionFx;
        private CustomizableCommand _mailFunctionFx;
        private CustomizableCommand _help;
        private CustomizableCommand _helpCompatibility;
        private CustomizableCommand _helpCarPark;
        private CustomizableCommand _lockUnlockControllerFromPasswordToController;
        /// <summary>
        /// Ten fixed slots, numbered 1 to 10, each backing a command that switches to one
        /// configuration; there is no field for an eleventh.
        /// </summary>
        private CustomizableCommand _switchToConfiguration1;
        private CustomizableCommand _switchToConfiguration2;
        private CustomizableCommand _switchToConfiguration3;
        private CustomizableCommand _switchToConfiguration4;
        private CustomizableCommand _switchToConfiguration5;
        private CustomizableCommand _switchToConfiguration6;
        private CustomizableCommand _switchToConfiguration7;
        private CustomizableCommand _switchToConfiguration8;
        private CustomizableCommand _switchToConfiguration9;
        private CustomizableCommand _switchToConfiguration10;
        private CustomizableCommand _addNewConfiguration;
        private CustomizableCommand _manageConfigurations;
        private CustomizableCommand _sendConfigurationToCpy;
        private CustomizableCommand _diagnostic;
        private CustomizableCommand _templateManager;
        private CustomizableCommand _astronomicalClockFx;
        private CustomizableCommand _switchFx;
        private CustomizableCommand _programFx;
        private CustomizableCommand _getExcelTemplateFile;
        private CustomizableCommand _importExcelFile;
        private CustomizableCommand _importModuleLoRaFile;
        private CustomizableCommand _disasterRecoverySetup;
        private CustomizableCommand _virtualCarPark;
        /// <summary>
        /// Recent files are kept in an AsyncObservableCollection of RecentItem, and
        /// _currentSelectedRecentFile further down holds a single item of that same type.
        /// </summary>
        private AsyncObservableCollection<RecentItem> _recentItems;
        private bool _controllerBusyIsVisible;
        private bool _controllerIpAddressIsEnabled;
        private bool _controllerPasswordIsVisible;
        private bool _ctrlConnectedIsEnabled;
        private bool _ctrlImgIsEnabled;
        private bool _ctrlPenDriverIsEnabled;
        private bool _ctrlSDCardIsEnabled;
        private bool _ctrlTerminatorIsEnabled;
        private bool _ctrlTimeIsVisible;
        private bool _enableSendConfigurationToControllerFirstTime;
        private bool _firmwareNotCompatibleIsVisible;
        private bool _updateUwpToolCommandIsVisible;
        private bool _internetStatusLanIsEnabled;
        private bool _internetStatusLanIsVisible;
        private bool _internetStatusModemIsEnabled;
        private bool _internetStatusModemIsVisible;
        private bool _isInControllerDiscovery;
        private bool _lblPasswordControllerIsVisible;
        private bool _modemStatusIsVisible;
        private bool _lteConnectivityIsVisible;
        private bool _passwordControllerIsVisible;
        /// <summary>
        /// The connection label is kept as a localization key, unlike the other content and tooltip
        /// fields below, which are plain strings.
        /// </summary>
        private ILocalizationKey _ctrlConnectedContent;
        private MainViewViewModel.Localization _locals;
        private RecentItem _currentSelectedRecentFile;
        private Stream _layoutManagerStream;
        private string _cfgNumber;
        private string _connectDisconnectToControllerImg;
        private string _controllerIpAddress;
        private string _controllerPasswordEditValue;
        private string _ctrlImgGlyph;
        private string _ctrlTimeContent;
        private string _internetStatusLanContent;
        private string _internetStatusLanToolTip;
        private string _internetStatusModemContent;
        private string _internetStatusModemToolTip;
        private string _modemStatusContent;
        private string _modemStatusToolTip;
        private string _lteConnectivityContent;
        private string _lteConnectivityToolTip;
        private string _passwordControllerContent;
        private string _passwordControllerGlyph;
        private string _passwordControllerToolTip;
        private string _projectNameEditValue;
        /// <summary>
        /// Panel visibility is stored as System.Windows.Visibility, which has three states
        /// (Visible, Hidden, Collapsed), so these fields can tell hiding a panel apart from
        /// collapsing it. _isTestMode, declared among them, is a plain bool.
        /// </summary>
        private Visibility _debugPanelVisibility;
        private bool _isTestMode;
        private Visibility _functionPanelVisibility;
        private Visibility _layoutPanelVisibility;
        private Visibility _locationsPanelVisibility;
        private Visibility _logsPanelVisibility;
        private Visibility _modulesPanelVisibility;
        private Visibility _signalsPanelVisibility;
        private bool _ctrlDisasterRecoverIsRunning;
        private bool _ctrlDisasterRecoverLockCmd;
        private int timerCounter;
        private int _configurationEventObserverId;
        private int _eventServiceControllerStatusInfoEventModelId;
        private int _eventServiceControllerConnectionStatusEventModelId;
        private int _eventServiceConfiguredNetworksRepositoryEventModelId;
        private int _eventServiceDevicesImportModBusId;
        private int _eventServiceWizardSettingsChanged;
        private int _eventServiceCheckUpdate;
        private int _eventInstallationCommunicationChanged;
        private int _hourDots;
        public bool _AskDlgConfigDuringBackup;
        internal bool IsWindowsPasswordErrorShow;
        /// <summary>
        /// The window state and the four doubles after it hold the main window's placement: its
        /// height, width, top and left.
        /// </summary>
        private WindowState _windowState;
        private double _height;
        private double _width;
        private double _top;
        private double _left;

        /// <summary>
        /// Extends the base notification with side effects for two properties only. Any other
        /// property name just goes through the base call and nothing else happens.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base notification runs first, so listeners are told about the change before the
            // document is updated below.
            base.OnPropertyChanged(propertyName);

            // The property names are compared as string literals, not nameof. Renaming
            // ProjectNameEditValue or ControllerPasswordEditValue without also changing these
            // strings would quietly stop the values from reaching the document.
            if (propertyName == "ProjectNameEditValue") {
                // Each edit of the project name is written straight into the installation's
                // document. For example, typing "Plant A" leaves CurrentProjectName set to "Plant
                // A" right after this notification.
                CurrInstallation.Document.CurrentProjectName = ProjectNameEditValue;
                // A rename counts as a configuration change, so the configuration model is told it
                // has unsaved changes.
                ConfigurationModel.SetIsChanged(true);
                // A new project name also forces a recompile before the installation is treated as
                // up to date, because IsNecessaryCompiling is set to true on every change, even
                // when the value is the same text.
                CurrInstallation.IsNecessaryCompiling = true;
                // The two names are mutually exclusive, so returning here only ends the method
                // early. No other handling is skipped.
                return;
            }

            if (propertyName == "ControllerPasswordEditValue") {
                // The password is copied into the document only. Unlike the project name, it
                // neither marks the configuration as changed nor requests a compile.
                CurrInstallation.Document.CurrentControllerPassword = ControllerPasswordEditValue;
                return;
            }
        }

        #region Events

        /// <summary>
        /// Handle the current Installation changed property
        /// </summary>
        private void OnCurrInstallationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs the refresh on the application's UI dispatcher at Normal priority. The
            // command refreshes below touch state that is bound to the UI.
            Application.Current.InvokeIfNotNullAndRequired(new Action(delegate
            {
                // Handle LiveData property changed
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsLiveDataEnabled)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsTaskInProgress)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsMailAlreadyAdded)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsSmsAlreadyAdded)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsDatabaseAlreadyAdded)))
                {
                    // For live data, task progress, or an already-added mail, SMS or database
                    // entry, the function, sub-master, location and module command groups are all
                    // re-evaluated in this order.
                    RaiseExecuteFx();
                    RaiseExecuteSubMaster();
                    RaiseExecuteLocation();
                    RaiseExecuteModule();
                }

                // Handle Update Controller property changed
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsControllerBusy)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsTaskInProgress)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.IsLiveDataEnabled)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.WirelessDownload)) ||
                    e.PropertyName.Equals(nameof(CurrInstallation.WiredDownload)))
                {
                    // Controller activity, downloads, task progress and live data all affect the
                    // controller connection commands and the generic commands. IsTaskInProgress
                    // and IsLiveDataEnabled appear in both lists, so a change to either one runs
                    // both this block and the four refreshes above.
                    RaisePropertyChangedConnectionToController();
                    // The generic commands are refreshed after the connection state, in the same
                    // pass, so both groups see the same installation flags.
                    RaisePropertyChangedGenericsCommand();
                }

                // Each check calls Equals on e.PropertyName itself, so a notification with a null
                // name would throw inside the dispatched delegate instead of refreshing. The
                // checks are separate ifs rather than else-ifs, so one name can trigger several
                // groups.
                if (e.PropertyName.Equals(nameof(CurrInstallation.IsWebServerEnabled)))
                {
                    // Only a change to the web server flag refreshes the enable and disable web
                    // server commands. Neither of the two earlier lists contains it.
                    RaiseExecuteWebServer();
                }

                // The name matched here is nameof(GetRemindUpdateUwpTool), so the installation has
                // to raise exactly that member name for the update command's visibility to follow.
                if (e.PropertyName.Equals(nameof(CurrInstallation.GetRemindUpdateUwpTool)))
                {
                    // The update-tool change updates visibility rather than executability, because
                    // it decides whether the update command is shown at all.
                    RaiseVisibilityUpdateUwpTool();
                }
            }), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Handle the current Installation context changed property
        /// </summary>
        private void OnContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The refresh is queued at Normal priority on Dispatcher.CurrentDispatcher.
            WPFControlThreadingExtensions.InvokeIfRequired(System.Windows.Threading.Dispatcher.CurrentDispatcher, new Action(delegate
            {
                // The context raises "LastSelectedLocation" when another location is selected.
                if (e.PropertyName.Equals(nameof(Context.LastSelectedLocation)))
                {
                    // Update Buttons
                    RaiseExecuteFx();
                    // A change of selected location runs the same four refreshes as the live-data
                    // case in the installation handler. Commands that depend on the chosen
                    // location, such as adding functions, modules or sub-masters, can then
                    // re-check whether they apply. Unlike that handler, this one targets
                    // Dispatcher.CurrentDispatcher, which is the dispatcher of the thread raising
                    // the event, not the one from Application.Current.
                    RaiseExecuteSubMaster();
                    // Location commands are refreshed after the function and sub-master commands.
                    // Each refresh is independent, so the order only decides which buttons update
                    // first.
                    RaiseExecuteLocation();
                    // Module commands come last and finish the same four-step sequence used for
                    // installation changes. This keeps both handlers consistent when the selection
                    // and the installation flags change together.
                    RaiseExecuteModule();
                }
            }), DispatcherPriority.Normal);
        }

        #endregion Events

    }

}
