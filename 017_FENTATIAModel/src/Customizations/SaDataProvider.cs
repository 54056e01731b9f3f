/*
 * Builds the table of customization entries for the main window's commands. GetCustomizationsInfo
 * creates a new dictionary on every call and has AddMainWindow fill it. Each entry goes through
 * Add, which wraps a full command name and two flags in a CustomizationInfo. Add then stores the
 * entry under that object's SystemName. The table is fixed in code and depends on no input.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Customizations
{
    /// <summary>
    /// Internal implementation of ICustomizationInfoDataProvider; its data comes only from the
    /// literal entries below.
    /// </summary>
    internal class SaDataProvider : ICustomizationInfoDataProvider
    {
        /// <summary>
        /// Returns a new dictionary each time, so a caller that changes its copy does not affect
        /// later calls.
        /// </summary>
        public IDictionary<string, CustomizationInfo> GetCustomizationsInfo()
        {
            // A plain Dictionary with the default string comparer, so keys match only on exact,
            // case-sensitive text.
            IDictionary<string, CustomizationInfo> buffer = new Dictionary<string, CustomizationInfo>();

            // All entries come from this single call; no other part of the data is added.
            AddMainWindow(buffer);

            return buffer;
        }

        /// <summary>
        /// Each call to Add passes a full command name, then the value for enable, then the value
        /// for debugModeAvailable. Only three flag pairs occur: true/true, false/true and
        /// false/false; no entry passes true then false. Every key must be unique, because
        /// Dictionary.Add throws ArgumentException on a repeated key and the whole build would
        /// fail.
        /// </summary>
        private static void AddMainWindow(IDictionary<string, CustomizationInfo> buffer)
        {
            // Configuration commands: open, new, save and save-as get true/true, and so does the
            // Scc import. The SxWeb import gets false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.New", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile", true, true);

            // Report commands, all true/true; the Modbus TCP/IP map report comes right after them,
            // also true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport", true, true);

            // The BACnet management and report commands are both false/false, the same pair used
            // for the EDE file command further down.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport", false, false);

            // Function commands: most in this block get false/true, meaning enable is false while
            // debugModeAvailable is true; the chiller function gets true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx", false, true);

            // Sub-project compile, controller connect, context removal and configuration
            // send/receive, all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController", true, true);

            // Controller discovery is true/true, but the command whose name has a Cpy segment is
            // false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery", false, false);

            // Module discovery commands, including orphan and in-location ones, all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom", true, true);

            // The password and DynDNS setup commands, then settings import and export, all
            // true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings", true, true);

            // Modbus tools mix pairs: the csv map, driver export, network and file-system imports
            // and device discovery are true/true. The frame editor, converter, parameter
            // generation and Dct import are false/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile", false, false);

            // Controller database and report commands, all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports", true, true);
            // Bus commands: the COM1 and COM2 Modbus masters get false/true and their slaves
            // true/true. The TCP/IP master, master DCT and slave are all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules", true, true);
            // The master-generator commands here, including the wireless, V2 and car-park ones,
            // are true/true; the two LoRa generator commands near the end are false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark", true, true);
            // View commands for adding, showing and hiding items, all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddModule", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddLocation", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLocations", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup", true, true);
            // The master-project settings command is false/false, while its sub-project and
            // template neighbours are true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile", true, true);
            // Lighting, temperature, intruder, blind, window, sequence, alarm and timer function
            // commands, all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreAll", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx", true, true);
            // The live-signal toggles and the controller date/time command are true/true; the
            // car-park diagnostic manager is false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer", true, true);
            // Scheduler and counter sit under the Controller segment rather than Function; since
            // the whole string is the key, that segment is part of each entry's identity.
            // Scheduler is true/true, counter false/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool", true, true);
            // The debug window gets false/true, like the SMS function further down; the four
            // function commands just below are false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility", true, true);
            // The car-park help entry is false/false, while both other help entries are true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController", true, true);
            // Ten switch-to-configuration entries numbered 1 to 10, then add-new and manage
            // configurations, all false/false. Each numbered name must stay distinct or
            // Dictionary.Add throws.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations", false, false);
            // Same final name as the entry above but with a Carpark segment instead of
            // Configuration, so the two are separate keys and both can be added.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager", true, true);
            // Sub-project reset is false/false; math-analog and hour-counting functions are
            // false/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx", false, true);
            // Group light is under the Controller segment but is a function-style command; it and
            // the astronomical clock, switch and program functions are true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx", true, true);
            // The Excel import and template commands are false/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile", false, true);
            // The Modbus driver editor, both LoRa master generators and the LoRa file import are
            // false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile", false, false);
            // Controller configuration reset and factory reset close the table, both true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset", true, true);
        }

        /// <summary>
        /// The sysName argument goes into the CustomizationInfo constructor, and the key is then
        /// read back from the built object, not from the argument.
        /// </summary>
        private static void Add(IDictionary<string, CustomizationInfo> buffer, string sysName, bool enable, bool debugModeAvailable)
        {
            CustomizationInfo customizationInfo = new CustomizationInfo(sysName, enable, debugModeAvailable);
            // Dictionary.Add, not the indexer, so a repeated SystemName raises ArgumentException
            // instead of replacing the earlier entry.
            buffer.Add(customizationInfo.SystemName, customizationInfo);
        }
    }
}
