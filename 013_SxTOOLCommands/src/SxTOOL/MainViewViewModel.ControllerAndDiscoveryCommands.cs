/*
 * Exposes the view model's CustomizableCommand instances as bindable properties, in three regions:
 * core function commands, main program commands and discovery view commands. Each getter returns a
 * private backing field. Each setter drops an equal value, stores a new one, and raises
 * PropertyChanged with its own name through OnPropertyChanged. The only cross-link is
 * AddMasterGeneratorSimpleDupline, whose setter also notifies
 * BindingVisibilityAddMasterGeneratorSimpleDupline. No property creates its own command; each
 * stays null until something assigns it.
 */
using SxTOOL.Commands;

using FENTATIA.UI.Controls;

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        #region Commands in core

        /// <summary>
        /// Every command property in this file follows the same pattern. The getter returns the
        /// backing field, and the setter stores a new command and raises PropertyChanged only when
        /// the value actually differs. Bindings read the command through the getter, so replacing a
        /// command at run time only reaches the view through the setter. Writing the backing field
        /// directly would leave the bound buttons and menu items on the old command.
        /// </summary>
        public CustomizableCommand ModbusTcpOutputBridgeFx
        {
            get => _modbusTcpOutputBridgeFx;
            set
            {
                // The static object.Equals first checks for the same reference, then null on
                // either side, then the command's own Equals. Assigning the same instance again,
                // or null when the field is already null, therefore raises no notification. This
                // keeps bindings from re-querying the command on repeated assignments.
                if (Equals(_modbusTcpOutputBridgeFx, value)) return;
                // The field is written before the notification, so a handler that reads
                // ModbusTcpOutputBridgeFx in response already gets the new command. Swapping these
                // two lines would hand listeners the old one.
                _modbusTcpOutputBridgeFx = value;
                // nameof keeps the notified name tied to the property, so a rename cannot silently
                // break the binding. Copies of this setter must pass their own property name, or
                // the view refreshes the wrong binding.
                OnPropertyChanged(nameof(ModbusTcpOutputBridgeFx));
            }
        }
        /// <summary>
        /// Trace of the guard: with the field null, assigning command A stores it and notifies
        /// once. Assigning A again returns at once. Assigning null clears the field and notifies.
        /// Assigning null again does nothing.
        /// </summary>
        public CustomizableCommand RemoteModbusVariableFx
        {
            get => _remoteModbusVariableFx;
            set
            {
                // If CustomizableCommand overrides Equals, a different instance that compares
                // equal is discarded here and the field keeps the old object.
                if (Equals(_remoteModbusVariableFx, value)) return;
                _remoteModbusVariableFx = value;
                OnPropertyChanged(nameof(RemoteModbusVariableFx));
            }
        }
        /// <summary>
        /// Any CustomizableCommand is accepted, null included. The setter checks nothing beyond
        /// equality.
        /// </summary>
        public CustomizableCommand AnalogueOutputFx
        {
            get => _analogueOutputFx;
            set
            {
                if (Equals(_analogueOutputFx, value)) return;
                _analogueOutputFx = value;
                OnPropertyChanged(nameof(AnalogueOutputFx));
            }
        }
        /// <summary>
        /// Until the first assignment the getter returns null, so a control bound to it has no
        /// command to run.
        /// </summary>
        public CustomizableCommand TwinAnalogueOutputFx
        {
            get => _twinAnalogueOutputFx;
            set
            {
                if (Equals(_twinAnalogueOutputFx, value)) return;
                _twinAnalogueOutputFx = value;
                OnPropertyChanged(nameof(TwinAnalogueOutputFx));
            }
        }
        /// <summary>
        /// Changing Content, Glyph or another property on the held command does not pass through
        /// this setter. Only replacing the instance does.
        /// </summary>
        public CustomizableCommand TwinDigitalOutputFx
        {
            get => _twinDigitalOutputFx;
            set
            {
                if (Equals(_twinDigitalOutputFx, value)) return;
                _twinDigitalOutputFx = value;
                OnPropertyChanged(nameof(TwinDigitalOutputFx));
            }
        }
        /// <summary>
        /// Each property has its own field, so one instance can sit in two properties. Replacing it
        /// in one leaves the other holding the old object.
        /// </summary>
        public CustomizableCommand TwinDigitalOutputGroupFx
        {
            get => _twinDigitalOutputGroupFx;
            set
            {
                if (Equals(_twinDigitalOutputGroupFx, value)) return;
                _twinDigitalOutputGroupFx = value;
                OnPropertyChanged(nameof(TwinDigitalOutputGroupFx));
            }
        }
        public CustomizableCommand TwinAnalogueOutputGroupFx
        {
            get => _twinAnalogueOutputGroupFx;
            set
            {
                if (Equals(_twinAnalogueOutputGroupFx, value)) return;
                _twinAnalogueOutputGroupFx = value;
                OnPropertyChanged(nameof(TwinAnalogueOutputGroupFx));
            }
        }
        /// <summary>
        /// A copied setter must name the same field in the getter, the check and the assignment.
        /// Mixing two fields would compare against one command and store another.
        /// </summary>
        public CustomizableCommand HourCountingFx
        {
            get => _hourCountingFx;
            set
            {
                if (Equals(_hourCountingFx, value)) return;
                _hourCountingFx = value;
                OnPropertyChanged(nameof(HourCountingFx));
            }
        }

        #endregion

        #region Commands in main program functionalities

        /// <summary>
        /// These setters raise PropertyChanged on the calling thread. Replacing a command from a
        /// background thread relies on the base view model and WPF binding to marshal the change.
        /// </summary>
        public CustomizableCommand CompileSubProject
        {
            get => _compileSubProject;
            set
            {
                // The check runs before any write, so a repeated assignment leaves both the field
                // and the listeners untouched.
                if (Equals(_compileSubProject, value)) return;
                _compileSubProject = value;
                OnPropertyChanged(nameof(CompileSubProject));
            }
        }
        /// <summary>
        /// A single command serves both connect and disconnect. Swapping in a different instance
        /// here changes both actions for every bound control at once.
        /// </summary>
        public CustomizableCommand ConnectDisconnectToController
        {
            get => _connectDisconnectToController;
            set
            {
                if (Equals(_connectDisconnectToController, value)) return;
                _connectDisconnectToController = value;
                // Only ConnectDisconnectToController is notified here; no other command property
                // is refreshed by this assignment.
                OnPropertyChanged(nameof(ConnectDisconnectToController));
            }
        }
        /// <summary>
        /// The setter is public, so any code holding the view model can swap this command and raise
        /// the change notification.
        /// </summary>
        public CustomizableCommand RemoveContext
        {
            get => _removeContext;
            set
            {
                if (Equals(_removeContext, value)) return;
                _removeContext = value;
                OnPropertyChanged(nameof(RemoveContext));
            }
        }
        /// <summary>
        /// Send and receive are separate properties with separate fields. Replacing one leaves the
        /// other in place.
        /// </summary>
        public CustomizableCommand SendConfigurationToController
        {
            get => _sendConfigurationToController;
            set
            {
                if (Equals(_sendConfigurationToController, value)) return;
                _sendConfigurationToController = value;
                OnPropertyChanged(nameof(SendConfigurationToController));
            }
        }
        public CustomizableCommand ReceiveConfigurationFromController
        {
            get => _receiveConfigurationFromController;
            set
            {
                if (Equals(_receiveConfigurationFromController, value)) return;
                _receiveConfigurationFromController = value;
                OnPropertyChanged(nameof(ReceiveConfigurationFromController));
            }
        }
        /// <summary>
        /// ControllerDiscovery, CpyDiscovery, ModulesDiscovery and OrphanModulesDiscovery each keep
        /// their own field, so each needs its own assignment.
        /// </summary>
        public CustomizableCommand ControllerDiscovery
        {
            get => _controllerDiscovery;
            set
            {
                if (Equals(_controllerDiscovery, value)) return;
                _controllerDiscovery = value;
                OnPropertyChanged(nameof(ControllerDiscovery));
            }
        }
        public CustomizableCommand CpyDiscovery
        {
            get => _cpyDiscovery;
            set
            {
                if (Equals(_cpyDiscovery, value)) return;
                _cpyDiscovery = value;
                OnPropertyChanged(nameof(CpyDiscovery));
            }
        }
        public CustomizableCommand ModulesDiscovery
        {
            get => _modulesDiscovery;
            set
            {
                if (Equals(_modulesDiscovery, value)) return;
                _modulesDiscovery = value;
                OnPropertyChanged(nameof(ModulesDiscovery));
            }
        }
        public CustomizableCommand OrphanModulesDiscovery
        {
            get => _orphanModulesDiscovery;
            set
            {
                if (Equals(_orphanModulesDiscovery, value)) return;
                _orphanModulesDiscovery = value;
                OnPropertyChanged(nameof(OrphanModulesDiscovery));
            }
        }
        public CustomizableCommand ModuleInLocationDiscovered
        {
            get => _moduleInLocationDiscovered;
            set
            {
                if (Equals(_moduleInLocationDiscovered, value)) return;
                _moduleInLocationDiscovered = value;
                OnPropertyChanged(nameof(ModuleInLocationDiscovered));
            }
        }
        /// <summary>
        /// The setter only swaps the reference. It neither runs, cancels nor disposes the command
        /// it replaces.
        /// </summary>
        public CustomizableCommand UpdateControllerFirmware
        {
            get => _updateControllerFirmware;
            set
            {
                if (Equals(_updateControllerFirmware, value)) return;
                _updateControllerFirmware = value;
                OnPropertyChanged(nameof(UpdateControllerFirmware));
            }
        }
        /// <summary>
        /// Reboot, configuration reset and factory reset are three independent properties. The
        /// guard on one never compares against the others.
        /// </summary>
        public CustomizableCommand ControllerReboot
        {
            get => _controllerReboot;
            set
            {
                if (Equals(_controllerReboot, value)) return;
                _controllerReboot = value;
                OnPropertyChanged(nameof(ControllerReboot));
            }
        }
        public CustomizableCommand ControllerResetConfiguration
        {
            get => _controllerResetConfiguration;
            set
            {
                if (Equals(_controllerResetConfiguration, value)) return;
                _controllerResetConfiguration = value;
                OnPropertyChanged(nameof(ControllerResetConfiguration));
            }
        }
        /// <summary>
        /// The reset and factory reset commands are ordinary replaceable properties like the rest.
        /// Any confirmation or guard they need lives inside the command assigned here, not in this
        /// setter.
        /// </summary>
        public CustomizableCommand ControllerFactoryReset
        {
            get => _controllerFactoryReset;
            set
            {
                if (Equals(_controllerFactoryReset, value)) return;
                _controllerFactoryReset = value;
                OnPropertyChanged(nameof(ControllerFactoryReset));
            }
        }
        /// <summary>
        /// RestoreCustom and SaveCustom have separate fields. Assigning the same instance to both
        /// makes both getters return it, and each notifies once.
        /// </summary>
        public CustomizableCommand RestoreCustom
        {
            get => _restoreCustom;
            set
            {
                if (Equals(_restoreCustom, value)) return;
                _restoreCustom = value;
                OnPropertyChanged(nameof(RestoreCustom));
            }
        }
        public CustomizableCommand SaveCustom
        {
            get => _saveCustom;
            set
            {
                if (Equals(_saveCustom, value)) return;
                _saveCustom = value;
                OnPropertyChanged(nameof(SaveCustom));
            }
        }
        /// <summary>
        /// This property holds only a command; no password value passes through it.
        /// </summary>
        public CustomizableCommand ControllerPassword
        {
            get => _controllerPassword;
            set
            {
                if (Equals(_controllerPassword, value)) return;
                _controllerPassword = value;
                OnPropertyChanged(nameof(ControllerPassword));
            }
        }
        /// <summary>
        /// Assigning null notifies too, so listeners see InstallationDebugWindow become null.
        /// </summary>
        public CustomizableCommand InstallationDebugWindow
        {
            get => _installationDebugWindow;
            set
            {
                if (Equals(_installationDebugWindow, value)) return;
                _installationDebugWindow = value;
                OnPropertyChanged(nameof(InstallationDebugWindow));
            }
        }
        /// <summary>
        /// The notified name is exactly DynDNSSetup, capitals included, because nameof yields the
        /// property's own spelling.
        /// </summary>
        public CustomizableCommand DynDNSSetup
        {
            get => _dynDNSSetup;
            set
            {
                if (Equals(_dynDNSSetup, value)) return;
                _dynDNSSetup = value;
                OnPropertyChanged(nameof(DynDNSSetup));
            }
        }
        /// <summary>
        /// Import and export settings form a separate pair, and each setter notifies only its own
        /// name.
        /// </summary>
        public CustomizableCommand ImportSettings
        {
            get => _importSettings;
            set
            {
                if (Equals(_importSettings, value)) return;
                _importSettings = value;
                OnPropertyChanged(nameof(ImportSettings));
            }
        }
        public CustomizableCommand ExportSettings
        {
            get => _exportSettings;
            set
            {
                if (Equals(_exportSettings, value)) return;
                _exportSettings = value;
                OnPropertyChanged(nameof(ExportSettings));
            }
        }
        /// <summary>
        /// Assigning a new DebugFilter command raises one PropertyChanged. Assigning the same
        /// command a second time raises nothing more.
        /// </summary>
        public CustomizableCommand DebugFilter
        {
            get => _debugFilter;
            set
            {
                if (Equals(_debugFilter, value)) return;
                _debugFilter = value;
                OnPropertyChanged(nameof(DebugFilter));
            }
        }
        /// <summary>
        /// nameof keeps the lowercase csv in the notified name, exactly as the property spells it.
        /// </summary>
        public CustomizableCommand CreateModbuscsvMap
        {
            get => _createModbuscsvMap;
            set
            {
                if (Equals(_createModbuscsvMap, value)) return;
                _createModbuscsvMap = value;
                OnPropertyChanged(nameof(CreateModbuscsvMap));
            }
        }
        /// <summary>
        /// The Modbus frame editor, driver editor and converter commands are three fields with the
        /// same guard. An equal value in one does not short-circuit the others.
        /// </summary>
        public CustomizableCommand CreateModbusFrameEditor
        {
            get => _createModbusFrameEditor;
            set
            {
                if (Equals(_createModbusFrameEditor, value)) return;
                _createModbusFrameEditor = value;
                OnPropertyChanged(nameof(CreateModbusFrameEditor));
            }
        }
        public CustomizableCommand ModbusDriverEditor
        {
            get => _modbusDriverEditor;
            set
            {
                if (Equals(_modbusDriverEditor, value)) return;
                _modbusDriverEditor = value;
                OnPropertyChanged(nameof(ModbusDriverEditor));
            }
        }
        public CustomizableCommand ModbusConverter
        {
            get => _modbusConverter;
            set
            {
                if (Equals(_modbusConverter, value)) return;
                _modbusConverter = value;
                OnPropertyChanged(nameof(ModbusConverter));
            }
        }
        /// <summary>
        /// GenerateParameters and ParameterAccessPolicies share no state; each getter returns only
        /// its own field.
        /// </summary>
        public CustomizableCommand GenerateParameters
        {
            get => _generateParameters;
            set
            {
                if (Equals(_generateParameters, value)) return;
                _generateParameters = value;
                OnPropertyChanged(nameof(GenerateParameters));
            }
        }
        public CustomizableCommand ParameterAccessPolicies
        {
            get => _parameterAccessPolicies;
            set
            {
                if (Equals(_parameterAccessPolicies, value)) return;
                _parameterAccessPolicies = value;
                OnPropertyChanged(nameof(ParameterAccessPolicies));
            }
        }
        public CustomizableCommand ModbusManagement
        {
            get => _modbusManagement;
            set
            {
                if (Equals(_modbusManagement, value)) return;
                _modbusManagement = value;
                OnPropertyChanged(nameof(ModbusManagement));
            }
        }
        public CustomizableCommand ExportDriver
        {
            get => _exportDriver;
            set
            {
                if (Equals(_exportDriver, value)) return;
                _exportDriver = value;
                OnPropertyChanged(nameof(ExportDriver));
            }
        }
        /// <summary>
        /// The three driver import commands, from the net, from the file system and Dct from the
        /// file system, each have their own field. Assigning one leaves the other two as they were.
        /// </summary>
        public CustomizableCommand ImportDriverFromNet
        {
            get => _importDriverFromNet;
            set
            {
                if (Equals(_importDriverFromNet, value)) return;
                _importDriverFromNet = value;
                OnPropertyChanged(nameof(ImportDriverFromNet));
            }
        }
        public CustomizableCommand ImportDriverFromFileSystem
        {
            get => _importDriverFromFileSystem;
            set
            {
                if (Equals(_importDriverFromFileSystem, value)) return;
                _importDriverFromFileSystem = value;
                OnPropertyChanged(nameof(ImportDriverFromFileSystem));
            }
        }
        public CustomizableCommand ImportDriverDctFromFileSystem
        {
            get => _importDriverDctFromFileSystem;
            set
            {
                if (Equals(_importDriverDctFromFileSystem, value)) return;
                _importDriverDctFromFileSystem = value;
                OnPropertyChanged(nameof(ImportDriverDctFromFileSystem));
            }
        }
        public CustomizableCommand ModbusTCPConnectionEditor
        {
            get => _modbusTCPConnectionEditor;
            set
            {
                if (Equals(_modbusTCPConnectionEditor, value)) return;
                _modbusTCPConnectionEditor = value;
                OnPropertyChanged(nameof(ModbusTCPConnectionEditor));
            }
        }
        /// <summary>
        /// Separate from the controller and module discovery commands above; its notification
        /// refreshes nothing but this property.
        /// </summary>
        public CustomizableCommand DiscoveryNetworkDevice
        {
            get => _discoveryNetworkDevice;
            set
            {
                if (Equals(_discoveryNetworkDevice, value)) return;
                _discoveryNetworkDevice = value;
                OnPropertyChanged(nameof(DiscoveryNetworkDevice));
            }
        }
        public CustomizableCommand CreateEdeFile
        {
            get => _createEdeFile;
            set
            {
                if (Equals(_createEdeFile, value)) return;
                _createEdeFile = value;
                OnPropertyChanged(nameof(CreateEdeFile));
            }
        }
        /// <summary>
        /// The erase commands carry no guard at this level either. Whatever is assigned here runs
        /// directly from the bound control.
        /// </summary>
        public CustomizableCommand EraseHistoryDatabase
        {
            get => _eraseHistoryDatabase;
            set
            {
                // The same instance returns early, so reassigning an erase command raises no
                // second notification.
                if (Equals(_eraseHistoryDatabase, value)) return;
                _eraseHistoryDatabase = value;
                OnPropertyChanged(nameof(EraseHistoryDatabase));
            }
        }
        /// <summary>
        /// Separate from EraseHistoryDatabase. Replacing one erase command leaves the other bound
        /// as before.
        /// </summary>
        public CustomizableCommand EraseEventDatabase
        {
            get => _eraseEventDatabase;
            set
            {
                if (Equals(_eraseEventDatabase, value)) return;
                _eraseEventDatabase = value;
                OnPropertyChanged(nameof(EraseEventDatabase));
            }
        }
        /// <summary>
        /// DeleteDatabaseManagement and DatabaseManagement are distinct properties, and each setter
        /// notifies only its own name.
        /// </summary>
        public CustomizableCommand DeleteDatabaseManagement
        {
            get => _deleteDatabaseManagement;
            set
            {
                if (Equals(_deleteDatabaseManagement, value)) return;
                _deleteDatabaseManagement = value;
                OnPropertyChanged(nameof(DeleteDatabaseManagement));
            }
        }
        public CustomizableCommand DatabaseManagement
        {
            get => _databaseManagement;
            set
            {
                if (Equals(_databaseManagement, value)) return;
                _databaseManagement = value;
                OnPropertyChanged(nameof(DatabaseManagement));
            }
        }
        public CustomizableCommand ReadDatabase
        {
            get => _readDatabase;
            set
            {
                if (Equals(_readDatabase, value)) return;
                _readDatabase = value;
                OnPropertyChanged(nameof(ReadDatabase));
            }
        }
        /// <summary>
        /// This property holds only the command; no address is stored in it.
        /// </summary>
        public CustomizableCommand OpenWebUrlForReports
        {
            get => _openWebUrlForReports;
            set
            {
                if (Equals(_openWebUrlForReports, value)) return;
                _openWebUrlForReports = value;
                OnPropertyChanged(nameof(OpenWebUrlForReports));
            }
        }
        #endregion

        #region Discovery View Commands

        /// <summary>
        /// The Add commands in this region are independent properties. Assigning one does not
        /// notify or update any other, except the SimpleDupline generator below.
        /// </summary>
        public CustomizableCommand AddCom1ModbusMaster
        {
            get => _addCom1ModbusMaster;
            set
            {
                if (Equals(_addCom1ModbusMaster, value)) return;
                _addCom1ModbusMaster = value;
                OnPropertyChanged(nameof(AddCom1ModbusMaster));
            }
        }
        public CustomizableCommand AddCom1ModbusSlave
        {
            get => _addCom1ModbusSlave;
            set
            {
                if (Equals(_addCom1ModbusSlave, value)) return;
                _addCom1ModbusSlave = value;
                OnPropertyChanged(nameof(AddCom1ModbusSlave));
            }
        }
        public CustomizableCommand AddCom2ModbusMaster
        {
            get => _addCom2ModbusMaster;
            set
            {
                if (Equals(_addCom2ModbusMaster, value)) return;
                _addCom2ModbusMaster = value;
                OnPropertyChanged(nameof(AddCom2ModbusMaster));
            }
        }
        public CustomizableCommand AddCom2ModbusSlave
        {
            get => _addCom2ModbusSlave;
            set
            {
                if (Equals(_addCom2ModbusSlave, value)) return;
                _addCom2ModbusSlave = value;
                OnPropertyChanged(nameof(AddCom2ModbusSlave));
            }
        }
        public CustomizableCommand AddTCPIPModbusMaster
        {
            get => _addTCPIPModbusMaster;
            set
            {
                if (Equals(_addTCPIPModbusMaster, value)) return;
                _addTCPIPModbusMaster = value;
                OnPropertyChanged(nameof(AddTCPIPModbusMaster));
            }
        }
        public CustomizableCommand AddTCPIPModbusMasterDCT
        {
            get => _addTCPIPModbusMasterDCT;
            set
            {
                if (Equals(_addTCPIPModbusMasterDCT, value)) return;
                _addTCPIPModbusMasterDCT = value;
                OnPropertyChanged(nameof(AddTCPIPModbusMasterDCT));
            }
        }
        public CustomizableCommand AddTCPIPModbusSlave
        {
            get => _addTCPIPModbusSlave;
            set
            {
                if (Equals(_addTCPIPModbusSlave, value)) return;
                _addTCPIPModbusSlave = value;
                OnPropertyChanged(nameof(AddTCPIPModbusSlave));
            }
        }

        /// <summary>
        /// The Show and Hide commands are separate properties with separate backing fields, not one
        /// toggle. Each pair must be assigned on its own, and setting one leaves its counterpart
        /// unchanged.
        /// </summary>
        public CustomizableCommand ShowSubnetModules
        {
            get => _showSubnetModules;
            set
            {
                if (Equals(_showSubnetModules, value)) return;
                _showSubnetModules = value;
                OnPropertyChanged(nameof(ShowSubnetModules));
            }
        }

        /// <summary>
        /// Like the other generator setters except SimpleDupline, this one raises a single
        /// notification under its own name.
        /// </summary>
        public CustomizableCommand AddMasterGenerator
        {
            get => _addMasterGenerator;
            set
            {
                if (Equals(_addMasterGenerator, value)) return;
                _addMasterGenerator = value;
                OnPropertyChanged(nameof(AddMasterGenerator));
            }
        }

        /// <summary>
        /// This setter raises two notifications, unlike the other commands in this file. A view
        /// element's visibility is derived from whether this command is set, so clearing or
        /// replacing it must also refresh that visibility binding.
        /// </summary>
        public CustomizableCommand AddMasterGeneratorSimpleDupline
        {
            get => _addMasterGeneratorSimpleDupline;
            set
            {
                // An equal value returns before either notification, so the visibility binding is
                // not refreshed either.
                if (Equals(_addMasterGeneratorSimpleDupline, value)) return;
                _addMasterGeneratorSimpleDupline = value;
                // The visibility binding is raised first because it depends on this command, so
                // the view re-evaluates it before the command itself. Without this notification,
                // the button bound to that visibility would keep its old state after the command
                // is replaced.
                OnPropertyChanged(nameof(BindingVisibilityAddMasterGeneratorSimpleDupline));
                OnPropertyChanged(nameof(AddMasterGeneratorSimpleDupline));
            }
        }

        /// <summary>
        /// The Wireless, WirelessV2, Lora, LoraNorthAmerica and CarPark generator commands all use
        /// the single-notification setter. None of them touches the SimpleDupline visibility
        /// binding.
        /// </summary>
        public CustomizableCommand AddMasterGeneratorWireless
        {
            get => _addMasterGeneratorWireless;
            set
            {
                if (Equals(_addMasterGeneratorWireless, value)) return;
                _addMasterGeneratorWireless = value;
                OnPropertyChanged(nameof(AddMasterGeneratorWireless));
            }
        }

        public CustomizableCommand AddMasterGeneratorWirelessV2
        {
            get => _addMasterGeneratorWirelessV2;
            set
            {
                if (Equals(_addMasterGeneratorWirelessV2, value)) return;
                _addMasterGeneratorWirelessV2 = value;
                OnPropertyChanged(nameof(AddMasterGeneratorWirelessV2));
            }
        }

        public CustomizableCommand AddMasterGeneratorLora
        {
            get => _addMasterGeneratorLora;
            set
            {
                if (Equals(_addMasterGeneratorLora, value)) return;
                _addMasterGeneratorLora = value;
                OnPropertyChanged(nameof(AddMasterGeneratorLora));
            }
        }

        public CustomizableCommand AddMasterGeneratorLoraNorthAmerica
        {
            get => _addMasterGeneratorLoraNorthAmerica;
            set
            {
                if (Equals(_addMasterGeneratorLoraNorthAmerica, value)) return;
                _addMasterGeneratorLoraNorthAmerica = value;
                OnPropertyChanged(nameof(AddMasterGeneratorLoraNorthAmerica));
            }
        }

        public CustomizableCommand AddMasterGeneratorCarPark
        {
            get => _addMasterGeneratorCarPark;
            set
            {
                if (Equals(_addMasterGeneratorCarPark, value)) return;
                _addMasterGeneratorCarPark = value;
                OnPropertyChanged(nameof(AddMasterGeneratorCarPark));
            }
        }

        public CustomizableCommand AddModule
        {
            get => _addModule;
            set
            {
                if (Equals(_addModule, value)) return;
                _addModule = value;
                OnPropertyChanged(nameof(AddModule));
            }
        }
        public CustomizableCommand AddLocation
        {
            get => _addLocation;
            set
            {
                if (Equals(_addLocation, value)) return;
                _addLocation = value;
                OnPropertyChanged(nameof(AddLocation));
            }
        }
        /// <summary>
        /// Each Show property pairs with a Hide property of the same suffix: ShowModules with
        /// HideModules, ShowLocations with HideLocations, ShowSignals with HideSignals,
        /// ShowFunctions with HideFunctions, ShowLogs with HideLogs, ShowSubnetModules with
        /// HideSubnetModules.
        /// </summary>
        public CustomizableCommand ShowModules
        {
            get => _showModules;
            set
            {
                if (Equals(_showModules, value)) return;
                _showModules = value;
                OnPropertyChanged(nameof(ShowModules));
            }
        }
        public CustomizableCommand ShowLocations
        {
            get => _showLocations;
            set
            {
                if (Equals(_showLocations, value)) return;
                _showLocations = value;
                OnPropertyChanged(nameof(ShowLocations));
            }
        }
        public CustomizableCommand ShowSignals
        {
            get => _showSignals;
            set
            {
                if (Equals(_showSignals, value)) return;
                _showSignals = value;
                OnPropertyChanged(nameof(ShowSignals));
            }
        }
        public CustomizableCommand ShowFunctions
        {
            get => _showFunctions;
            set
            {
                if (Equals(_showFunctions, value)) return;
                _showFunctions = value;
                OnPropertyChanged(nameof(ShowFunctions));
            }
        }

        public CustomizableCommand ShowLogs
        {
            get => _showLogs;
            set
            {
                if (Equals(_showLogs, value)) return;
                _showLogs = value;
                OnPropertyChanged(nameof(ShowLogs));
            }
        }

        public CustomizableCommand HideLogs
        {
            get => _hideLogs;
            set
            {
                if (Equals(_hideLogs, value)) return;
                _hideLogs = value;
                OnPropertyChanged(nameof(HideLogs));
            }
        }

        public CustomizableCommand HideSubnetModules
        {
            get => _hideSubnetModules;
            set
            {
                if (Equals(_hideSubnetModules, value)) return;
                _hideSubnetModules = value;
                OnPropertyChanged(nameof(HideSubnetModules));
            }
        }
        public CustomizableCommand HideModules
        {
            get => _hideModules;
            set
            {
                if (Equals(_hideModules, value)) return;
                _hideModules = value;
                OnPropertyChanged(nameof(HideModules));
            }
        }
        public CustomizableCommand HideLocations
        {
            get => _hideLocations;
            set
            {
                if (Equals(_hideLocations, value)) return;
                _hideLocations = value;
                OnPropertyChanged(nameof(HideLocations));
            }
        }
        public CustomizableCommand HideSignals
        {
            get => _hideSignals;
            set
            {
                if (Equals(_hideSignals, value)) return;
                _hideSignals = value;
                OnPropertyChanged(nameof(HideSignals));
            }
        }
        /// <summary>
        /// HideAll is its own command. Replacing it does not change or notify the individual Hide
        /// commands.
        /// </summary>
        public CustomizableCommand HideAll
        {
            get => _hideAll;
            set
            {
                if (Equals(_hideAll, value)) return;
                _hideAll = value;
                OnPropertyChanged(nameof(HideAll));
            }
        }
        /// <summary>
        /// Pairs with ShowFunctions. Assigning either one leaves the other's field as it was.
        /// </summary>
        public CustomizableCommand HideFunctions
        {
            get => _hideFunctions;
            set
            {
                if (Equals(_hideFunctions, value)) return;
                _hideFunctions = value;
                OnPropertyChanged(nameof(HideFunctions));
            }
        }
        #endregion
    }
}
