/*
 * Builds a fresh table of command customization entries and hands it out through
 * ICustomizationInfoDataProvider. GetCustomizationsInfo creates an empty dictionary, passes it to
 * AddMainWindow, and returns it once filled. AddMainWindow calls Add once per hard-coded command
 * name, each with two boolean flags. Add wraps the name and flags in a CustomizationInfo and
 * inserts it under that info's SystemName. Nothing is stored between calls, so every call rebuilds
 * the whole table from the same fixed list.
 */
using System;
using System.Collections.Generic;
using FENTATIA.DataAccess;
using FENTATIA.Localization;

namespace FENTATIA.Model.Customizations
{
    /// <summary>
    /// Implements ICustomizationInfoDataProvider with a fixed, hard-coded list. The class has no
    /// fields, so any two instances behave the same and one call cannot affect another.
    /// </summary>
    internal class SbpDataProvider : ICustomizationInfoDataProvider
    {
        #region ICustomizationInfoDataProvider

        /// <summary>
        /// Entry point for the interface. It builds a new Dictionary on every call rather than
        /// caching one, so a caller that adds to or removes from the returned map changes only its
        /// own copy, and the next call starts again from the full list. If two registrations ever
        /// shared a system name, Add in the helper would throw ArgumentException and this method
        /// would return nothing.
        /// </summary>
        public IDictionary<string, CustomizationInfo> GetCustomizationsInfo()
        {
            // The default string comparer is ordinal and case-sensitive. Lookups must use the
            // exact spelling and casing registered below, and a name that differed only in case
            // would be a separate key.
            Dictionary<string, CustomizationInfo> result = new Dictionary<string, CustomizationInfo>();

            // Every entry comes from this one helper call. The dictionary is empty before it and
            // complete after it, and the helper adds to this same instance rather than returning a
            // new one.
            AddMainWindow(result);

            // The result is returned as the IDictionary interface. Its enumeration order is not
            // guaranteed to follow the order of the registrations, so consumers should look
            // entries up by name.
            return result;
        }

        #endregion

        /// <summary>
        /// Registers the main window's commands with one Add call per name. Each key is the prefix
        /// IXRITOR.SxTool.Windows.Main.Command. followed by a group segment and a command segment,
        /// for example Configuration.Open or Report.CmdBacnetReport. The first flag goes to the
        /// CustomizationInfo enable argument and the second to debugModeAvailable. Most entries
        /// pass true for both.
        /// </summary>
        private static void AddMainWindow(IDictionary<string, CustomizationInfo> buffer)
        {
            // A typical entry. Add(buffer, "...Configuration.Open", true, true) builds
            // CustomizationInfo(name, true, true) and stores it under that info's SystemName, so a
            // lookup with the same string finds it.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.New", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs", true, true);
            // Both flags are false here. The info is still created and stored, so a lookup finds
            // an entry rather than a missing key; only its enable and debugModeAvailable values
            // differ from the usual entries.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport", true, true);
            // The group segment is only part of the key string. This Manager entry and the
            // Report.CmdBacnetReport entry below are independent keys even though their command
            // segments both refer to Bacnet.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport", true, true);
            // Here enable is false and debugModeAvailable is true. The same combination is used
            // below for the remote Modbus variable, the twin analogue output and its group,
            // generate parameters, the debug window, fast display and help compatibility.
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
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery", true, true);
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
            // Another entry with enable false and debugModeAvailable true. This class only records
            // the two values; how they are acted on is up to whoever reads the CustomizationInfo.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports", true, true);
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
            // Paired show and hide commands, such as CmdShowLogs and CmdHideLogs, are separate
            // keys, each with its own flags. Nothing here links one to the other, so changing one
            // entry's flags leaves its counterpart unchanged.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings", true, true);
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
            // The enable and disable live-signal commands are also registered independently. If
            // one is removed, the other remains in the table.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility", false, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController", true, true);
            // These are ten numbered entries, CmdSwitchToConfiguration1 to
            // CmdSwitchToConfiguration10, each registered separately with identical flags. Nothing
            // generates them in a loop, so an eleventh would need its own Add call with the next
            // number.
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
            // This entry shares its last segment with Configuration.CmdManageConfigurations above
            // but has a different group segment. The full strings therefore differ, and
            // Dictionary.Add accepts both keys.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic", true, true);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager", true, true);
            // Unlike most entries, this command segment has no Cmd prefix. Keys are plain strings
            // with no pattern enforced, so this name must be looked up exactly as written.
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
            // These three LoRa-named entries are the last ones registered with both flags false.
            // They are stored like any other entry and can still be found by name.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile", false, false);
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration", true, true);
            // This is the last registration. A new entry can go anywhere in the list because
            // position has no effect on lookup; only its name must not repeat one already
            // registered.
            Add(buffer, "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset", true, true);
        }

        /// <summary>
        /// Wraps one name and its two flags in a CustomizationInfo and inserts it into the buffer.
        /// It uses Add rather than the indexer, so a second registration of the same name fails
        /// with ArgumentException instead of silently replacing the first. A null key fails with
        /// ArgumentNullException.
        /// </summary>
        private static void Add(IDictionary<string, CustomizationInfo> buffer, String sysName, Boolean enable, Boolean debugModeAvailable)
        {
            // The info is built before insertion because the key is read from the object itself,
            // not from sysName. Whatever SystemName the constructed info reports is the string
            // callers must look up.
            CustomizationInfo info = new CustomizationInfo(sysName, enable, debugModeAvailable);
            // If this throws, the exception passes up through AddMainWindow and
            // GetCustomizationsInfo. Entries inserted before the failure stay in the local buffer,
            // but that buffer is never returned to any caller.
            buffer.Add(info.SystemName, info);
        }
    }
}
