/*
 * String constants that identify main-window commands. Every value is one dotted path: a shared
 * prefix ending in "Main.Command.", then a category segment such as Configuration, Report,
 * Function, Controller, Modbus, Bus or View, then a final name that is usually the member name.
 * Members are grouped only by blank lines and order. The category lives in each value, so moving a
 * member between groups does not change its value.
 */
namespace FENTATIA.SystemNames
{
    public static class MainWindowSystemNames
    {        
        #region Buttons etc...

        /// <summary>
        /// The first six configuration commands use short final segments (Open, New, Save, SaveAs,
        /// ImportSxWebFile, ImportSccFile) rather than the Cmd-prefixed member names.
        /// </summary>
        public const string CmdOpenConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.Open";
        public const string CmdNewConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.New";
        public const string CmdSaveConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.Save";
        public const string CmdSaveAsConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs";
        public const string CmdImportSxWebFile = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile";
        public const string CmdImportSccFile = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile";
        /// <summary>
        /// Report commands share the Report segment and keep the full member name, Cmd prefix
        /// included, as their last segment; the BACnet report below uses the same segment.
        /// </summary>
        public const string CmdModuleListReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport";
        public const string CmdBillOfMaterialsReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport";
        public const string CmdSimpleDuplineModuleReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport";
        public const string CmdFunctionListReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport";
        public const string CmdSignalsAddressEnergyReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport";
        public const string CmdModbusTCPIPMapReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport";

        /// <summary>
        /// BACnet management sits under the Manager segment while the BACnet report sits under
        /// Report, so the two differ in category as well as in name.
        /// </summary>
        public const string CmdBacnetManagement = @"IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement";
        public const string CmdBacnetReport = @"IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport";

        /// <summary>
        /// From here through CmdProgramFx every value uses the Function segment, and each final
        /// name ends in Fx and repeats the member name.
        /// </summary>
        public const string CmdMathAnalogFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx";
        public const string CmdAnalogPidFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx";
        public const string CmdChillerFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx";
        public const string CmdModbusOutputBridgeFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx";
        public const string CmdModbusTcpOutputBridgeFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx";
        public const string CmdRemoteModbusVariableFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx";
        public const string CmdAnalogueOutputFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx";
        /// <summary>
        /// The twin output commands come in single and group forms for both analogue and digital
        /// outputs, four distinct values in all.
        /// </summary>
        public const string CmdTwinAnalogueOutputFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx";
        public const string CmdTwinDigitalOutputFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx";
        public const string CmdTwinDigitalOutputGroupFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx";
        public const string CmdTwinAnalogueOutputGroupFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx";
        public const string CmdHourCountingFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx";
        public const string CmdAstronomicalClockFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx";
        public const string CmdSwitchFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx";
        public const string CmdProgramFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx";
        /// <summary>
        /// Compiling a subproject uses the SubProject segment, which subproject setup, template
        /// project settings and the current subproject reset share further down.
        /// </summary>
        public const string CmdCompileSubProject = @"IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject";
        /// <summary>
        /// Connecting and disconnecting are one command with its own Connect segment; no other
        /// constant here uses that segment.
        /// </summary>
        public const string CmdConnectDisconnectToController = @"IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController";
        /// <summary>
        /// Removing a context is a View command, unlike the Function and Controller commands around
        /// it.
        /// </summary>
        public const string CmdRemoveContext = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext";
        /// <summary>
        /// These commands send or receive configurations, discover controllers, Cpy devices and
        /// modules, and update, reboot or reset the controller. All of them use the Controller
        /// segment and repeat the member name.
        /// </summary>
        public const string CmdSendConfigurationToController = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController";
        public const string CmdReceiveConfigurationFromController = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController";
        public const string CmdControllerDiscovery = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery";
        public const string CmdCpyDiscovery = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery";
        public const string CmdModulesDiscovery = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery";
        public const string CmdOrphanModulesDiscovery = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery";
        public const string CmdModuleInLocationDiscovered = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered";
        public const string CmdUpdateControllerFirmware = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateControllerFirmware";
        public const string CmdControllerReboot = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerReboot";
        public const string CmdControllerResetConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration";
        public const string CmdControllerFactoryReset = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset";

        /// <summary>
        /// Restoring and saving custom views use the View segment; CmdRestoreAll, further down,
        /// also uses it.
        /// </summary>
        public const string CmdRestoreCustom = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom";
        public const string CmdSaveCustom = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom";
       
        /// <summary>
        /// The controller password and dynamic DNS setup are Controller commands placed apart from
        /// the main controller block.
        /// </summary>
        public const string CmdControllerPassword = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword";
        public const string CmdDynDNSSetup = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup";
        /// <summary>
        /// Importing and exporting settings are View commands, not Configuration ones.
        /// </summary>
        public const string CmdImportSettings = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings";
        public const string CmdExportSettings = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings";
        /// <summary>
        /// Modbus tools for a CSV map, a frame editor, a driver editor and a converter, all under
        /// the Modbus segment.
        /// </summary>
        public const string CmdCreateModbuscsvMap = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap";
        public const string CmdCreateModbusFrameEditor = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor";
        public const string CmdModbusDriverEditor = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor";
        public const string CmdModbusConverter = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter";
        /// <summary>
        /// Generating parameters is the only constant under the Debug segment; the debug window
        /// itself is a View command.
        /// </summary>
        public const string CmdGenerateParameters = @"IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters";
        /// <summary>
        /// Parameter access policies sit under Controller, and Modbus management sits under
        /// Manager, the same segment BACnet management uses.
        /// </summary>
        public const string CmdParameterAccessPolicies = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies";
        public const string CmdModbusManagement = @"IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement";

        /// <summary>
        /// Exporting drivers, three import routes (from the network, from the file system, and a
        /// DCT driver from the file system) and network device discovery all use the Modbus
        /// segment.
        /// </summary>
        public const string CmdExportDriver = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver";
        public const string CmdImportDriverFromNet = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet";
        public const string CmdImportDriverFromFileSystem = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem";
        public const string CmdImportDriverDctFromFileSystem = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem";
        public const string CmdDiscoveryNetworkDevice = @"IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice";
        
        /// <summary>
        /// Creating the EDE file is the only constant under the Bacnet segment.
        /// </summary>
        public const string CmdCreateEdeFile = @"IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile";

        /// <summary>
        /// These commands erase history or events, handle CmdDeleteDatabaseManagement and
        /// CmdDatabaseManagement, read the database and open the web address for reports; all are
        /// Controller commands.
        /// </summary>
        public const string CmdEraseHistoryDatabase = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase";
        public const string CmdEraseEventDatabase = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase";
        public const string CmdDeleteDatabaseManagement = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement";
        public const string CmdDatabaseManagement = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement";
        public const string CmdReadDatabase = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase";
        public const string CmdOpenWebUrlForReports = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports";
        
        
        /// <summary>
        /// Bus commands add Modbus masters and slaves on COM1, COM2 and TCP/IP, with the TCP/IP
        /// master also in a DCT form; all use the Bus segment.
        /// </summary>
        public const string CmdAddCom1ModbusMaster = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster";
        public const string CmdAddCom1ModbusSlave = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave";
        public const string CmdAddCom2ModbusMaster = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster";
        public const string CmdAddCom2ModbusSlave = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave";
        public const string CmdAddTCPIPModbusMaster = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster";
        public const string CmdAddTCPIPModbusMasterDCT = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT";
        public const string CmdAddTCPIPModbusSlave = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave";
        /// <summary>
        /// Showing subnet modules is a Bus command, while hiding them (CmdHideSubnetModules) is a
        /// View command.
        /// </summary>
        public const string CmdShowSubnetModules = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules";        
        /// <summary>
        /// Master generator commands come in plain, SimpleDupline, wireless, wireless V2, car park,
        /// LoRa and LoRa North America forms, seven Bus values in all.
        /// </summary>
        public const string CmdAddMasterGenerator = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator";
        public const string CmdAddMasterGeneratorSimpleDupline = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline";
        public const string CmdAddMasterGeneratorWireless = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless";
        public const string CmdAddMasterGeneratorWirelessV2 = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2";
        public const string CmdAddMasterGeneratorCarPark = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark";
        public const string CmdAddMasterGeneratorLoRa = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa";
        public const string CmdAddMasterGeneratorLoRaNorthAmerica = @"IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica";
        /// <summary>
        /// Adding modules and locations, and showing or hiding each panel, are View commands. Each
        /// Show here has a matching Hide, while CmdHideAll has no Show counterpart.
        /// </summary>
        public const string CmdAddModule = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdAddModule";
        public const string CmdAddLocation = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdAddLocation";
        public const string CmdShowModules = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdShowModules";
        public const string CmdShowLocations = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLocations";
        public const string CmdShowSignals = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdShowSignals";
        public const string CmdShowFunctions = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions";
        public const string CmdShowLogs = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs";
        public const string CmdHideLogs = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs";
        public const string CmdHideSubnetModules = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules";
        public const string CmdHideModules = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules";
        public const string CmdHideLocations = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLocations";
        public const string CmdHideSignals = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSignals";
        public const string CmdHideAll = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll";
        public const string CmdHideFunctions = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions";
        /// <summary>
        /// Setup commands split by segment: subproject setup and template project settings use
        /// SubProject, and master project settings use their own MasterProject segment.
        /// </summary>
        public const string CmdOpenSubProjectSetup = @"IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup";
        public const string CmdOpenMasterProjectSettings = @"IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings";
        public const string CmdOpenTemplateProjectSettings = @"IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings";
        /// <summary>
        /// Creating a network file is a Controller command, though it sits among project and
        /// function commands.
        /// </summary>
        public const string CmdCreateNetworkFile = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile";
        /// <summary>
        /// Light and temperature system functions; the compatibility variant of the dimmable light
        /// is a separate command with its own value.
        /// </summary>
        public const string CmdLightOnOffFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx";        
        public const string CmdLightDimmableFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx";
        public const string CmdLightConstFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx";
        public const string CmdLightDaliFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx";
        public const string CmdLightDimmableCompatibilityFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx";
        public const string CmdTempSysCoolFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx";
        public const string CmdTempSysHeatFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx";

        /// <summary>
        /// The temperature zone function and the compatibility regulation and thermostat functions
        /// all use the Function segment.
        /// </summary>
        public const string CmdTemperatureZoneFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx";
        public const string CmdTemperatureRegulationCompatibilityFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx";
        public const string CmdDigitalThermostatCompatibilityFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx";
        public const string CmdRestoreAll = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreAll";
        /// <summary>
        /// Intruder handling is split into separate main, secondary and siren function commands.
        /// </summary>
        public const string CmdIntruderMainFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx";
        public const string CmdIntruderSecondaryFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx";
        public const string CmdIntruderSirenFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx";
        /// <summary>
        /// Car heating, roller blinds with and without tilt, window control and their compatibility
        /// forms are all Function commands.
        /// </summary>
        public const string CmdCarHeatingFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx";
        public const string CmdRollerblindFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx";
        public const string CmdRollerblindNoTiltFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx";
        public const string CmdWindowControlFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx";
        public const string CmdRollerblindCompatibilityFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx";
        public const string CmdWindowCompatibilityFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx";
        /// <summary>
        /// Sequences, smoke and water alarms, multigate, the analogue comparator, simulated
        /// habitation and three timer kinds (delay, recycling, interval) close this Function block.
        /// </summary>
        public const string CmdSequenceFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx";
        public const string CmdDimmerSequenceFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx";
        public const string CmdSmokeAlarmFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx";
        public const string CmdWaterAlarmFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx";        
        public const string CmdMultigateFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx";
        public const string CmdAnalogComparatorFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx";
        public const string CmdSimulatedHabitationFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx";
        public const string CmdTimerDelayFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx";
        public const string CmdTimerRecyclingFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx";
        public const string CmdTimerIntervalFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx";
        /// <summary>
        /// Live signals have separate enable and disable commands, both under View, next to the car
        /// park diagnostic manager.
        /// </summary>
        public const string CmdEnableLiveSignals = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals";
        public const string CmdDisableLiveSignals = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals";
        public const string CmdCarparkDiagnosticManager = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager";
        /// <summary>
        /// Setting the controller's date and time, and disabling or enabling the web server, are
        /// Controller commands; the web server pair is two commands, not one toggle.
        /// </summary>
        public const string CmdSetControllerDateAndTime = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime";
        public const string CmdDisableWebServer = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer";
        public const string CmdEnableWebServer = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEnableWebServer";
        /// <summary>
        /// Scheduler, counter and group light end in Fx like function commands, but their values
        /// use the Controller segment, as do About and the tool update.
        /// </summary>
        public const string CmdSchedulerFx = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx";
        public const string CmdCounterFx = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx";
        public const string CmdGroupLightFx = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx";
        public const string CmdAbout = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout";
        public const string CmdUpdateUwpTool = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool";
        
        public const string CmdDebugWindow = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow";
        /// <summary>
        /// More Fx commands, among them Dpo, Mzc, indicator, fast display, SMS and mail, return to
        /// the Function segment.
        /// </summary>
        public const string CmdDpoFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx";
        public const string CmdMzcFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx";
        public const string CmdIndicatorFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx";
        public const string CmdFastDisplayFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx";
        public const string CmdSmsFunctionFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx";
        public const string CmdMailFunctionFx = @"IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx";        
        /// <summary>
        /// Three help commands (general, compatibility and car park) all use the View segment.
        /// </summary>
        public const string CmdHelp = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp";        
        public const string CmdHelpCompatibility = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility";        
        public const string CmdHelpCarPark = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark";

        /// <summary>
        /// Locking or unlocking the controller by password is a View command, separate from
        /// CmdControllerPassword, which is a Controller command.
        /// </summary>
        public const string CmdLockUnlockControllerFromPasswordToController = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController";
        /// <summary>
        /// Ten switch commands cover configurations 1 to 10, each value ending in its number; an
        /// eleventh slot would need its own constant here.
        /// </summary>
        public const string CmdSwitchToConfiguration1 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1";
        public const string CmdSwitchToConfiguration2 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2";
        public const string CmdSwitchToConfiguration3 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3";
        public const string CmdSwitchToConfiguration4 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4";
        public const string CmdSwitchToConfiguration5 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5";
        public const string CmdSwitchToConfiguration6 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6";
        public const string CmdSwitchToConfiguration7 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7";
        public const string CmdSwitchToConfiguration8 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8";
        public const string CmdSwitchToConfiguration9 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9";
        public const string CmdSwitchToConfiguration10 = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10";
        /// <summary>
        /// Adding and managing configurations follow the switch commands under the same
        /// Configuration segment.
        /// </summary>
        public const string CmdAddNewConfiguration = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration";
        public const string CmdManageConfigurations = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations";
        public const string CmdSendConfigurationToCpy = @"IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations";
        /// <summary>
        /// Diagnostics and the template manager are both View commands.
        /// </summary>
        public const string CmdDiagnostic = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic";
        public const string CmdTemplateManager = @"IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager";


        /// <summary>
        /// Resetting the current subproject uses the short final segment ResetCurrent rather than
        /// the member name.
        /// </summary>
        public const string CmdCurrentSubProjectReset = @"IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent";

        /// <summary>
        /// Excel commands use the ImportModules segment; the import's final segment has no Cmd
        /// prefix, while the template download keeps it.
        /// </summary>
        public const string CmdImportExcelFile = @"IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile";
        public const string CmdGetExcelTemplateFile = @"IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile";
        /// <summary>
        /// Importing a LoRa file and setting up disaster recovery are Controller commands; the
        /// latter's final segment drops the Cmd prefix.
        /// </summary>
        public const string CmdImportLoRaFile = @"IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile";
        public const string CmdDisasterRecoverySetup = @"IXRITOR.SxTool.Windows.Main.Command.Controller.DisasterRecoverySetup";

        /// <summary>
        /// The virtual car park command uses the Configuration segment, and its final segment,
        /// VirtualCarPark, drops the Cmd prefix.
        /// </summary>
        public const string CmdVirtualCarPark = @"IXRITOR.SxTool.Windows.Main.Command.Configuration.VirtualCarPark";
        #endregion
    }
}
