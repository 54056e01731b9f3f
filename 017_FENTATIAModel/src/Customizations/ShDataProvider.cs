/*
 * Builds a lookup of CustomizationInfo entries keyed by dotted system-name strings, each carrying
 * two flags passed as enable and debugModeAvailable. GetCustomizationsInfo allocates a new
 * dictionary on every call and hands it to AddMainWindow, which fills it through one Add call per
 * entry. Add wraps the three values in a CustomizationInfo and inserts it under that object's
 * SystemName. The class keeps no fields, so nothing is shared between calls and each caller
 * receives its own dictionary. Because insertion uses Dictionary.Add, a repeated key throws
 * ArgumentException and the whole build fails, so every key must stay distinct.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Customizations
{
    /// <summary>
    /// Holds no state of its own: the whole table lives in the literal arguments passed inside
    /// AddMainWindow, so changing a flag, adding an entry or removing one means editing a single
    /// Add line there.
    /// </summary>
    internal class ShDataProvider : ICustomizationInfoDataProvider
    {
        /// <summary>
        /// Returns a freshly built dictionary on every call, so repeated calls rebuild all entries
        /// each time, and changes a caller makes to a returned dictionary never show up in later
        /// results because nothing is cached between calls.
        /// </summary>
        public IDictionary<string, CustomizationInfo> GetCustomizationsInfo()
        {
            // Created with the default string comparer, which compares ordinally and
            // case-sensitively; a lookup key that differs from a listed one only in letter case,
            // or in any single character, will not match.
            var buffer = new Dictionary<string, CustomizationInfo>();

            // The only population step. If it throws, for instance on a duplicate key, the partly
            // filled buffer is dropped and the exception reaches the caller, so a partially built
            // table is never returned.
            AddMainWindow(buffer);

            // Exposed as IDictionary. Enumeration order of a Dictionary is not guaranteed, so
            // consumers should find entries by key and not rely on the order in which the Add
            // calls below are written.
            return buffer;
        }

        /// <summary>
        /// Registers every entry through Add, passed as (key, enable, debugModeAvailable). Checked
        /// entry by entry, each one passing true for enable also passes true for
        /// debugModeAvailable; the other pairings used are (false, true) and (false, false), and
        /// (true, false) never occurs in this method.
        /// </summary>
        private static void AddMainWindow(IDictionary<string, CustomizationInfo> buffer)
        {
            // Keys are full dotted paths, so uniqueness is judged on the whole string; two entries
            // may share the same final segment as long as some earlier segment differs, as with
            // the two ManageConfigurations entries further down.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.New", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs", true, true);
            // Passed false for both flags, unlike its neighbours on either side, which pass true
            // for both; each entry's flags are independent of its position or group in this list.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport", false, false);
            // First entry with the (false, true) pairing, where the two flags differ. That pairing
            // occurs in six entries in total: this one and those for the remote Modbus variable,
            // twin analogue output, twin analogue output group, generate parameters and debug
            // window keys.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter", true, true);
            // One of the six (false, true) entries; enable and debugModeAvailable are separate
            // constructor arguments, so a consumer can receive different values for them on the
            // same key.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports", true, true);
            // Bus entries from here through the car park master generator all pass true for both
            // flags; COM1, COM2 and TCP/IP master and slave variants each need their own key
            // because each is a distinct string.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark", true, true);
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
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile", true, true);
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
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool", true, true);
            // Another (false, true) entry; swapping the two bool literals here would silently
            // produce (true, false), a pairing that appears nowhere else in this table, since both
            // arguments are positional bools.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow", false, true);
            // Four consecutive entries passed false for both flags.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController", true, true);
            // Ten numbered entries, 1 through 10, all passed (false, false). An added entry ending
            // in 11 would be distinct from the one ending in 1, because ordinal comparison checks
            // the whole string and not a shared prefix.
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
            // Ends in the same segment as the previous line, but one path segment differs (Carpark
            // versus Configuration), so the two sysName strings are distinct and both Add calls go
            // through; identical strings here would make Dictionary.Add throw ArgumentException.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager", true, true);
            // Unlike most neighbours, the last segment of this key has no Cmd prefix; keys are
            // matched as exact strings, so any lookup must use this spelling precisely.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor", true, true);
            // Three consecutive LoRa-related entries, all passed false for both flags.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration", true, true);
            // Last of the entries; every line from the first Add call in this method through this
            // one is an Add call, giving 165 entries in total when none throws.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset", true, true);
        }

        /// <summary>
        /// Builds one CustomizationInfo from the three arguments and stores it in buffer. Parameter
        /// order is (sysName, enable, debugModeAvailable), and because both flags are positional
        /// bools, swapping them at a call site compiles without any warning.
        /// </summary>
        private static void Add(IDictionary<string, CustomizationInfo> buffer, string sysName, bool enable, bool debugModeAvailable)
        {
            // Created before insertion so that the dictionary key can be read from the constructed
            // object.
            CustomizationInfo cInfo = new CustomizationInfo(sysName, enable, debugModeAvailable);

            // Key is read from cInfo.SystemName rather than the sysName argument, so the stored
            // key is whatever the constructed object reports. Dictionary.Add throws
            // ArgumentException on a key already present and ArgumentNullException on a null key,
            // instead of overwriting as the indexer would.
            buffer.Add(cInfo.SystemName, cInfo);
        }
    }
}
