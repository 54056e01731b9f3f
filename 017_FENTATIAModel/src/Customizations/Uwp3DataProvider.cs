/*
 * Supplies the customization table used when the current tool type is UWP3TOOL.
 * GetCustomizationsInfo builds a fresh dictionary, AddMainWindow fills it with one entry per
 * system name, and Add wraps each name and its two flags in a CustomizationInfo keyed by
 * SystemName. Every entry here is available in debug mode, and the entries with a false first flag
 * are hidden outside it. Because the manager treats unknown names as available in both modes, an
 * entry with both flags true behaves the same as having no entry.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Customizations
{
    /// <summary>
    /// Customization overriden data per Uwp3.4x
    /// </summary>
    internal class Uwp3DataProvider : ICustomizationInfoDataProvider
    {
        #region Public methods

        /// <summary>
        /// Builds a new dictionary on every call, so each caller gets its own table; the manager
        /// calls it once while constructing its single instance.
        /// </summary>
        public IDictionary<string, CustomizationInfo> GetCustomizationsInfo()
        {
            // The dictionary uses the default string comparer, so lookups by system name are
            // exact, case-sensitive ordinal matches.
            var result = new Dictionary<string, CustomizationInfo>();
            // Only the main window group is added, and any system name not listed below falls back
            // to the manager's always-available default.
            AddMainWindow(result);

            return result;
        }

        #endregion //Public methods

        #region Private methods

        #region Main Window
        /// <summary>
        /// Adds entries one at a time through Add, which throws on a repeated name; because this
        /// runs inside the manager's static initialization, one duplicate here would make the
        /// CustomizationManager type fail to initialize.
        /// </summary>
        private static void AddMainWindow(IDictionary<string, CustomizationInfo> buffer)
        {
            // Both flags true means available in normal and debug mode, the same result the
            // manager would give if this name were left out.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.New", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile", true, true);

            // The blank-line grouping is for reading only; the dictionary keeps no order and finds
            // each name by key alone.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport", true, true);
            // This Manager name sits among the Report names, which has no effect, since the full
            // string, including its middle segment, is the key.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport", true, true);

            // Enable false and debug true: when IsDebugMode is true, IsAvailable reads
            // IsAvailableInDebugMode and returns true; otherwise it reads IsEnabled and returns
            // false, so this element shows only in debug mode.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx", true, true);
            // Same flag pair as above, so this name is hidden outside debug mode.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx", false, true);

            // In this group of five, CmdTwinAnalogueOutputFx and CmdTwinAnalogueOutputGroupFx have
            // a false first flag and are hidden in normal mode, while the other three stay
            // available.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx", false, true);

            // Each line passes the same buffer to Add, so entries build up in the one dictionary
            // handed over from GetCustomizationsInfo.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext", true, true);

            // Both transfer names below are enabled; flags are set per name, so disabling one
            // would leave the other unchanged.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController", true, true);

            // These five discovery names differ only in their last segment, which is enough to
            // keep them as separate dictionary keys.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered", true, true);

            // CmdControllerPassword and CmdDynDNSSetup use the Controller segment although they
            // are listed among View names; the key must be spelled exactly as GetCustomizationInfo
            // receives it.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup", true, true);

            // To hide one of these in normal mode only, change its first argument to false;
            // setting the second to false would hide it in debug mode too, because IsAvailable
            // then reads only that flag.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter", true, true);
            // CmdGenerateParameters is the only Debug-segment name in the table, and its false
            // first flag keeps it unavailable unless IsDebugMode is true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters", false, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies", true, true);

            // Manager.CmdModbusManagement and Manager.CmdBacnetManagement above are different
            // strings, so Add accepts both.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile", true, true);

            // All database names below have both flags true, so neither mode hides them.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports", true, true);

            // The COM1 and COM2 pairs differ by one character, which is still enough for a
            // distinct key; copying a line without changing that character would repeat a key and
            // throw.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave", true, true);

            // CmdAddTCPIPModbusMasterDCT extends the preceding name, but dictionary keys compare
            // whole strings, so the shorter name does not match it.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules", true, true);

            // Each master generator variant has its own entry, and the LoRa variants appear
            // further down with different flags.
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

            // Show and Hide names are separate keys, so hiding one side of such a pair in normal
            // mode needs only its own first flag changed.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile", true, true);

            // Every function name from here through CmdTimerIntervalFx has both flags true.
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

            // The enable and disable live signal names are independent entries, and both are
            // available in either mode.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime", true, true);

            // CmdSchedulerFx and CmdCounterFx below carry the Controller segment rather than
            // Function and must be looked up with that exact text.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool", true, true);
            // CmdDebugWindow follows the debug-only pattern of false then true, so IsAvailable is
            // true only while ConfigurationModel.Instance.IsDebugMode is true.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx", true, true);
            // CmdFastDisplayFx is hidden in normal mode while its neighbours stay enabled, because
            // each name's flags are read independently.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp", true, true);
            // CmdHelpCompatibility is hidden outside debug mode, while CmdHelp above stays
            // available in both modes.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility", false, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController", true, true);

            // These ten names differ only in a trailing number; CmdSwitchToConfiguration1 and
            // CmdSwitchToConfiguration10 are distinct keys because the whole string is compared,
            // not a prefix.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations", true, true);
            // Carpark.CmdManageConfigurations and Configuration.CmdManageConfigurations share a
            // last segment but differ in the middle one, so Add accepts both.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager", true, true);

            // ResetCurrent has no Cmd prefix; the key is used as written, so the prefix is not
            // required.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx", true, true);

            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor", true, true);

            // CmdAddMasterGeneratorLoRaNorthAmerica is debug-only, while CmdAddMasterGeneratorLoRa
            // on the next line is available in both modes.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset", true, true);

            // This is the last entry; any name added after it joins the same dictionary and must
            // not repeat a key used above.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.VirtualCarPark", true, true);
        }
        #endregion //Main Window

        /// <summary>
        /// Wraps the flags in a CustomizationInfo and stores it under its own SystemName, so the
        /// key always equals the stored object's name.
        /// </summary>
        private static void Add(IDictionary<string, CustomizationInfo> buffer, string sysName, bool enable, bool debugModeAvailable)
        {
            // The constructor copies sysName into SystemName unchanged, so the key used below is
            // the same string that was passed in.
            var customizationId = new CustomizationInfo(sysName, enable, debugModeAvailable);
            // Dictionary.Add throws ArgumentException if the key is already present and
            // ArgumentNullException if it is null, so a later duplicate is never silently
            // overwritten.
            buffer.Add(customizationId.SystemName, customizationId);
        }

        #endregion //Private methods
    }
}
