/*
 * Builds a fixed table of customization entries for main-window commands, one entry per command
 * name, each carrying two boolean flags. GetCustomizationsInfo creates an empty dictionary and
 * hands it to AddMainWindow, which calls Add once per command string; it then returns the filled
 * dictionary. Add wraps each name and its flags in a CustomizationInfo and stores it under that
 * object's SystemName. No state is kept between calls. Every call rebuilds the whole table from
 * scratch, so a caller can change the dictionary it receives without affecting later calls.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Customizations
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly, and outside
    /// code reaches it only through ICustomizationInfoDataProvider. It has no fields and both
    /// helpers are static, so every instance produces the same table.
    /// </summary>
    class SbDataProvider : ICustomizationInfoDataProvider
    {
       
        /// <summary>
        /// Returns a new Dictionary on each call. With the default string comparer, keys match by
        /// exact, case-sensitive comparison, so a lookup whose letter case differs from the stored
        /// name finds nothing. If any two Add calls use the same name, Dictionary.Add throws
        /// ArgumentException and this method fails without returning a partial table. Callers
        /// should not rely on enumeration order matching the order of the Add calls, because
        /// Dictionary does not guarantee it.
        /// </summary>
        public IDictionary<string, CustomizationInfo> GetCustomizationsInfo()
        {
            // The variable is typed as the concrete Dictionary, but it is returned through
            // IDictionary, so callers see only the interface members.
            var buffer = new Dictionary<string, CustomizationInfo>();

            // This is the only step that fills the table. Another group of commands can be added
            // as a further call before the return; it would write into the same buffer under the
            // same rule of one entry per name.
            AddMainWindow(buffer);

            // By this point the buffer holds one entry per Add call in AddMainWindow, because a
            // repeated name would already have thrown.
            return buffer;
        }

        /// <summary>
        /// Writes every main-window command entry into the given buffer. The section comments only
        /// group the lines for reading. The key is the full string, and its middle segment need not
        /// match the section: CmdBacnetManagement sits under Reports with a Manager segment, and
        /// CmdSchedulerFx uses a Controller segment. Entries are independent of one another, so
        /// reordering lines does not change which entries end up in the table, as long as no name
        /// appears twice.
        /// </summary>
        private static void  AddMainWindow(IDictionary<string, CustomizationInfo> buffer)
        {
            // Configuration
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open", enable: true, debugModeAvailable: true);
            // Keep the named arguments when adding entries. Both flags are plain bools, so
            // swapping them in positional form would compile without complaint.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.New", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs", enable: true, debugModeAvailable: true);
            // This shows one of the three flag pairs used in the list: enable false with
            // debugModeAvailable false. The other two are true/true, by far the most common, and
            // false/true, as for CmdAnalogPidFx below. No entry here pairs enable true with
            // debugModeAvailable false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile", enable: true, debugModeAvailable: true);
            // Reports
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport", enable: true, debugModeAvailable: true);
            // Functions
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx", enable: false, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx", enable: false, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx", enable: false, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx", enable: false, debugModeAvailable: true);
            // Controller
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery", enable: true, debugModeAvailable: true);
            // CmdCpyDiscovery is the only discovery entry in this run with both flags false.
            // CmdControllerDiscovery, CmdModulesDiscovery, CmdOrphanModulesDiscovery and
            // CmdModuleInLocationDiscovered around it are all true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings", enable: true, debugModeAvailable: true);
            // CurrentProject menuItem
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters", enable: false, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddModule", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddLocation", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowModules", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLocations", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowSignals", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup", enable: true, debugModeAvailable: true);
            // This is the only MasterProject entry, and both its flags are false. The SubProject
            // entries on either side are true/true, which shows that flags are set per name, not
            // per namespace segment.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreAll", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime", enable: true, debugModeAvailable: true);
            // CmdCarparkDiagnosticManager is false/false. The carpark-related CmdHelpCarPark and
            // Carpark.CmdManageConfigurations below are also false/false, while
            // CmdAddMasterGeneratorCarPark above is true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow", enable: false, debugModeAvailable: true);
            // This starts four consecutive Function entries, CmdDpoFx through CmdFastDisplayFx,
            // with both flags false. The Function entries after them return to true/true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp", enable: true, debugModeAvailable: true);
            // CmdHelp, CmdHelpCompatibility and CmdHelpCarPark carry three different flag pairs:
            // true/true, false/true and false/false.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility", enable: false, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController", enable: true, debugModeAvailable: true);
            // These are ten numbered switch entries, 1 through 10, all false/false. The number is
            // part of the key, so an eleventh needs another line with a distinct string. Repeating
            // any number would make Dictionary.Add throw.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations", enable: false, debugModeAvailable: false);
            // This entry shares its last segment with Configuration.CmdManageConfigurations above.
            // The keys still differ because the full string is compared, Carpark segment included,
            // so both fit in the same dictionary.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager", enable: true, debugModeAvailable: true);
            // Unlike the entries around it, this name has no Cmd prefix on its last segment. The
            // key is stored exactly as written, so lookups must use this exact spelling.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor", enable: true, debugModeAvailable: true);
            // The two LoRa master-generator entries and CmdImportLoRaFile form a run of three
            // false/false entries between true/true neighbours.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica", enable: false, debugModeAvailable: false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile", enable: false, debugModeAvailable: false);
            // The last two entries are true/true. New entries appended after them follow the same
            // Add pattern and go into the same dictionary.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration", enable: true, debugModeAvailable: true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset", enable: true, debugModeAvailable: true);
        }

        /// <summary>
        /// This is the single point where entries are created. sysName and the two flags are passed
        /// to the CustomizationInfo constructor unchanged. A null sysName would reach that
        /// constructor, and what happens then depends on CustomizationInfo.
        /// </summary>
        private static void Add(IDictionary<string, CustomizationInfo> buffer, string sysName, bool enable, bool debugModeAvailable)
        {
            // The object is built before insertion so that the key can come from the object itself
            // rather than from the argument.
            var info = new CustomizationInfo(sysName, enable, debugModeAvailable);
            // The key is taken from info.SystemName rather than from sysName, so the dictionary is
            // indexed by whatever name the object reports. Unlike the indexer, Dictionary.Add
            // refuses an existing key with ArgumentException instead of overwriting it. An
            // accidental duplicate line in AddMainWindow therefore makes the whole
            // GetCustomizationsInfo call fail, and a null key throws ArgumentNullException.
            buffer.Add(info.SystemName, info);
        }
    }
}
