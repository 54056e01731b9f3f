/*
 * Adds to the main view model a notifying property that holds a customizable command, and a
 * factory that turns a dotted string key into a new command object. GetBaseCommandBase compares
 * its argument against a fixed set of string literals in one switch. It builds the matching
 * command type, passing this view model to its constructor, and returns the result typed as
 * CommandBase. A key that matches no literal, null included, leaves the result at null, so callers
 * get null rather than an exception. The property and the factory share no state: the factory
 * never reads or writes the property's backing field.
 */
using System;
using SxTOOL.Commands;

namespace SxTOOL {
    public partial class MainViewViewModel {
        #region Public Virtual Properties

        /// <summary>
        /// Holds a CustomizableCommand for binding. Reads return the backing field as it is, and
        /// writes pass through the equality guard below before any change notification is raised.
        /// </summary>
        public CustomizableCommand VirtualCarPark {
            get {
                return _virtualCarPark;
            }
            set {
                // object.Equals first checks for the same reference and for null on either side,
                // then defers to the value's own Equals. Assigning null over null, or the same
                // instance again, therefore returns here without notifying, so bound listeners do
                // not react to assignments that change nothing.
                if (object.Equals(_virtualCarPark, value)) {
                    return;
                }
                // The field is stored before the notification, so a handler that reads
                // VirtualCarPark during OnPropertyChanged already sees the new command. Swapping
                // these two lines would let handlers see the old value.
                _virtualCarPark = value;
                // nameof keeps the notified name in step with the property if it is renamed, which
                // a hand-typed string literal would not do.
                OnPropertyChanged(nameof(VirtualCarPark));
            }
        }

        #endregion

        /// <summary>
        /// Maps a full dotted key to a newly built command bound to this view model. A C# string
        /// switch compares ordinally and is case-sensitive, so the argument must equal a case
        /// literal exactly, with no trimming or case folding. Each call builds a new instance, so
        /// two calls with the same key return two distinct objects. Null or an unknown key returns
        /// null, so callers must check the result before using it.
        /// </summary>
        public CommandBase GetBaseCommandBase(string systemName) {
            // Starting at null is what makes an unmatched key, or a null argument, come back as
            // null. The switch has no default branch, so nothing else assigns this local in that
            // case.
            CommandBase command = null;
            // The regions inside this switch only fold text in the editor. They do not nest cases
            // or change matching, and a key's dotted middle segment need not agree with the region
            // around it. C# rejects two identical case labels, so a duplicate key added anywhere
            // below fails to compile instead of hiding an earlier one, and the order of the cases
            // has no effect.
            switch (systemName) {
                #region Configuration
                // Example: passing "IXRITOR.SxTool.Windows.Main.Command.Configuration.New" lands
                // here and returns a GlobalNewCommand. The same text with a trailing space or a
                // lowercase "new" falls through every case and yields null.
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.New":
                    command = new GlobalNewCommand(this);
                    break;

                // This key carries the SubProject segment yet sits among the configuration cases.
                // Only the literal matters, so it is matched exactly like its neighbours.
                case "IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent":
                    command = new ResetCurrentSubProject(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.Open":
                    command = new OpenCommand(this);
                    break;

                // The two import keys differ only in their last segment, and each maps to its own
                // type. Editing one literal leaves the other key working as before.
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile":
                    command = new ImportSccFileCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile":
                    command = new ImportSxWebFileCommand(this);
                    break;
                // Save and SaveAs are separate keys with separate types. The factory never hands
                // out a shared instance between them, or even between two calls for the same key.
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.Save":
                    command = new SaveCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs":
                    command = new SaveAsCommand(this);
                    break;
                #endregion

                #region Report
                // Report keys end with a Cmd-prefixed segment. The types built drop the Cmd prefix
                // and, in several cases, the Command suffix too, for example
                // BillOfMaterialsReport. Callers must therefore pass the literal key, not a name
                // derived from the class.
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport":
                    command = new ModuleListReportCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport":
                    command = new BillOfMaterialsReport(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport":
                    command = new SimpleDuplineModuleReport(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport":
                    command = new FunctionListReport(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport":
                    command = new SignalsAddressEnergyReport(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport":
                    command = new ModbusTCPIPMapReport(this);
                    break;
                #endregion

                #region Management
                // The BACnet report key on the next case uses the Report segment, although it is
                // grouped here under Management. Grouping and key text are independent of each
                // other.
                case "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement":
                    command = new BacnetManagementCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport":
                    command = new BacnetReportCommand(this);
                    break;
                #endregion

                #region Function
                // Most Fx cases follow one pattern: take the last segment, drop Cmd and append
                // Command to get the type name, so CmdChillerFx becomes ChillerFxCommand. Cases
                // that break this pattern are noted where they occur.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx":
                    command = new MathAnalogFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx":
                    command = new AnalogPidFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx":
                    command = new ChillerFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx":
                    command = new ModbusOutputBridgeFxCommand(this);
                    break;
                // This key differs from the one just above only by the Tcp infix. A caller who
                // confuses the two gets the other type rather than null, because both literals are
                // valid.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx":
                    command = new ModbusTcpOutputBridgeFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx":
                    command = new RemoteModbusVariableFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx":
                    command = new AnalogueOutputFxCommand(this);
                    break;
                // The twin output keys come in four forms: analogue and digital, each single or
                // grouped. Each form maps to its own type, and none of them falls back to another.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx":
                    command = new TwinAnalogueOutputFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx":
                    command = new TwinDigitalOutputFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx":
                    command = new TwinDigitalOutputGroupFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx":
                    command = new TwinAnalogueOutputGroupFxCommand(this);
                    break;
                #endregion

                #region Function - Counter
                // This is the only case in the Counter group. CounterFx itself is matched further
                // down, under a key with the Controller segment.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx":
                    command = new HourCountingFxCommand(this);
                    break;
                #endregion

                #region Project
                #region SubProject
                // This SubProject case and the SubProject cases further down sit in separate
                // regions. The split has no effect, since every case belongs to the same switch.
                case "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject":
                    command = new CompileSubProjectCommand(this);
                    break;
                #endregion
                #endregion

                #region IP Network
                // A single key serves both connecting and disconnecting. What the command does
                // when run is decided by the constructed command, not by this factory, which only
                // builds it.
                case "IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController":
                    command = new ConnectDisconnectToControllerCommand(this);
                    break;
                #endregion

                #region View
                // RemoveContext uses the View segment. View keys are spread over several regions
                // of this switch, so search for the literal when looking for one.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext":
                    command = new RemoveContextCommand(this);
                    break;
                #endregion

                #region Controller
                // Sending and receiving a configuration are separate keys. Each call builds a
                // fresh command, so this method carries no state from a send over to a later
                // receive.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController":
                    command = new SendConfigurationToControllerCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController":
                    command = new ReceiveConfigurationFromControllerCommand(this);
                    break;
                // Five discovery-related keys follow: controller, Cpy, modules, orphan modules and
                // a module found in a location. Each resolves to its own distinct type.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery":
                    command = new ControllerDiscoveryCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery":
                    command = new CpyDiscoveryCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery":
                    command = new ModulesDiscoveryCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery":
                    command = new OrphanModulesDiscoveryCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered":
                    command = new ModuleInLocationDiscoveredCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateControllerFirmware":
                    command = new UpdateControllerFirmwareCommand(this);
                    break;
                // These View-segment keys sit inside the Controller region and are matched like
                // any other literal.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom":
                    command = new RestoreCustomCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom":
                    command = new SaveCustomCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword":
                    command = new ControllerPasswordCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup":
                    command = new DynDNSSetupCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings":
                    command = new ImportSettingsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings":
                    command = new ExportSettingsCommand(this);
                    break;
                #endregion

                #region Tools
                #region Modbus
                // CreateModbuscsvMap keeps a lowercase "csv" in both the key and the type name. A
                // caller spelling it "CSV" in capitals would match nothing and get null.
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap":
                    command = new CreateModbuscsvMapCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor":
                    command = new CreateModbusFrameEditorCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter":
                    command = new ModbusConverterCommand(this);
                    break;
                #endregion

                #region Debug
                case "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters":
                    command = new GenerateParametersCommand(this);
                    break;
                // This key carries the Controller segment but sits in the Debug region. Its
                // placement has no bearing on matching.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies":
                    command = new ParameterAccessPoliciesCommand(this);
                    break;
                #endregion
                #endregion

                #region Management

                #region Modbus
                // A second region labelled Management starts here. Both regions of that name add
                // cases to the one switch, so a Management key may be found in either.
                case "IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement":
                    command = new ModbusManagementCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor":
                    command = new ModbusDriverEditorCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver":
                    command = new ExportDriverCommand(this);
                    break;
                // Three driver-import keys follow, ending in FromNet, FromFileSystem and
                // DctFromFileSystem. The last two differ only by the Dct infix, so that infix
                // alone decides which type is built.
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet":
                    command = new ImportDriverFromNetCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem":
                    command = new ImportDriverFromFileSystemCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem":
                    command = new ImportDriverDctFromFileSystemCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice":
                    command = new DiscoveryNetworkDeviceCommand(this);
                    break;
                #endregion

                #region Bacnet
                case "IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile":
                    command = new CreateEdeFileCommand(this);
                    break;
                #endregion

                #region Controller
                // The erase, delete and database keys below each build their own type. This method
                // calls nothing on the returned object, so choosing a key here only creates the
                // command; the caller decides whether and when to run it.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase":
                    command = new EraseHistoryDatabaseCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase":
                    command = new EraseEventDatabaseCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement":
                    command = new DeleteDatabaseManagementCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement":
                    command = new DatabaseManagementCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase":
                    command = new ReadDatabaseCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports":
                    command = new OpenWebUrlForReportsCommand(this);
                    break;
                #endregion

                #region Bus
                // The bus keys cover COM1, COM2 and TCP/IP, each as master or slave, plus a DCT
                // variant of the TCP/IP master. That gives seven keys mapped one-to-one to seven
                // types.
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster":
                    command = new AddCom1ModbusMasterCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave":
                    command = new AddCom1ModbusSlaveCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster":
                    command = new AddCom2ModbusMasterCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave":
                    command = new AddCom2ModbusSlaveCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster":
                    command = new AddTCPIPModbusMasterCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT":
                    command = new AddTCPIPModbusMasterDCTCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave":
                    command = new AddTCPIPModbusSlaveCommand(this);
                    break;
                // ShowSubnetModules uses the Bus segment, while its hide counterpart further down
                // uses View. Each must be passed exactly as written.
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules":
                    command = new ShowSubnetModulesCommand(this);
                    break;
                // Seven master-generator keys follow: plain, SimpleDupline, Wireless, WirelessV2,
                // CarPark, LoRa and LoRaNorthAmerica. Each builds a distinct type.
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator":
                    command = new AddMasterGeneratorCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline":
                    command = new AddMasterGeneratorSimpleDuplineCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless":
                    command = new AddMasterGeneratorWirelessCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2":
                    command = new AddMasterGeneratorWirelessV2Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark":
                    command = new AddMasterGeneratorCarParkCommand(this);
                    break;
                // The key spells LoRa with a capital R, while the type is
                // AddMasterGeneratorLoraCommand. Pass the key text, not the class spelling; the
                // North America case below keeps LoRa in both.
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa":
                    command = new AddMasterGeneratorLoraCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica":
                    command = new AddMasterGeneratorLoRaNorthAmericaCommand(this);
                    break;
                #endregion

                #region Show View
                // The show and hide keys have name counterparts for modules, locations, signals,
                // functions and logs. HideAll's counterpart by name, RestoreAll, is matched inside
                // the later Function region.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddModule":
                    command = new AddModuleCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdAddLocation":
                    command = new AddLocationCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowModules":
                    command = new ShowModulesCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLocations":
                    command = new ShowLocationsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowSignals":
                    command = new ShowSignalsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions":
                    command = new ShowFunctionsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs":
                    command = new ShowLogsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs":
                    command = new HideLogsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules":
                    command = new HideSubnetModulesCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules":
                    command = new HideModulesCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLocations":
                    command = new HideLocationsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSignals":
                    command = new HideSignalsCommand(this);
                    break;
                // HideAll is its own key and type. The factory does not build it by combining the
                // individual hide commands.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll":
                    command = new HideAllCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions":
                    command = new HideFunctionsCommand(this);
                    break;
                #endregion

                #region Project
                #region SubProject
                // The three setup keys here cover sub-project, master project and template. The
                // template key keeps the SubProject segment, so its text does not follow the
                // region label.
                case "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup":
                    command = new OpenSubProjectSetupCommand(this);
                    break;
                #endregion

                #region MasterProject
                case "IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings":
                    command = new OpenMasterProjectSettingsCommand(this);
                    break;
                #endregion

                #region Template
                case "IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings":
                    command = new OpenTemplateProjectSettingsCommand(this);
                    break;
                #endregion
                #endregion

                #region Controller
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile":
                    command = new CreateNetworkFileCommand(this);
                    break;
                #endregion

                #region Function
                // The light keys each map to their own type. The compatibility variant is a
                // separate literal that builds a separate type, not a flag on the dimmable one.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx":
                    command = new LightOnOffFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx":
                    command = new LightDimmableFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx":
                    command = new LightDaliFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx":
                    command = new LightConstFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx":
                    command = new LightDimmableCompatibilityFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx":
                    command = new TempSysCoolFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx":
                    command = new TempSysHeatFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx":
                    command = new TemperatureZoneFxCommand(this);
                    break;
                // This key ends in CmdTemperatureRegulationFx but builds
                // TemperatureRegulationCompatibilityFxCommand, so the usual pattern of deriving
                // the type from the key does not hold here. The thermostat compatibility key on
                // the next case does contain Compatibility.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx":
                    command = new TemperatureRegulationCompatibilityFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx":
                    command = new DigitalThermostatCompatibilityFxCommand(this);
                    break;

                // A View-segment key placed inside the Function region. Region placement has no
                // effect on lookup.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreAll":
                    command = new RestoreAllCommand(this);
                    break;

                // The intruder keys for main, secondary and siren each build their own type.
                // Selecting one does not build the others.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx":
                    command = new IntruderMainFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx":
                    command = new IntruderSecondaryFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx":
                    command = new IntruderSirenFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx":
                    command = new CarHeatingFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx":
                    command = new RollerblindFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx":
                    command = new RollerblindNoTiltFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx":
                    command = new WindowControlFxCommand(this);
                    break;
                // The rollerblind and window compatibility keys are separate from the
                // non-compatibility keys just above. Each of the four keys yields its own type.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx":
                    command = new RollerblindCompatibilityFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx":
                    command = new WindowCompatibilityFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx":
                    command = new SequenceFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx":
                    command = new DimmerSequenceFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx":
                    command = new SmokeAlarmFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx":
                    command = new WaterAlarmFxCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx":
                    command = new MultigateFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx":
                    command = new AnalogComparatorFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx":
                    command = new SimulatedHabitationFxCommand(this);
                    break;

                // The three timer keys for delay, recycling and interval follow the usual pattern
                // of dropping Cmd and appending Command.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx":
                    command = new TimerDelayFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx":
                    command = new TimerRecyclingFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx":
                    command = new TimerIntervalFxCommand(this);
                    break;
                #endregion

                #region LiveSignal
                // Enabling and disabling live signals are two keys with two types. The factory
                // keeps no flag of its own, so calling either key again just builds another
                // instance.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals":
                    command = new EnableLiveSignalsCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals":
                    command = new DisableLiveSignalsCommand(this);
                    break;
                #endregion

                #region Carpart Diagnostic Monitor Manager
                // The region label reads Carpart, while the key and type use Carpark. Region
                // labels are never matched, so only the key text counts.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager":
                    command = new CarparkDiagnosticManagerCommand(this);
                    break;
                #endregion

                #region Controller
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime":
                    command = new SetControllerDateAndTimeCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer":
                    command = new DisableWebServerCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEnableWebServer":
                    command = new EnableWebServerCommand(this);
                    break;
                #endregion

                #region Function
                // These two keys use the Controller segment although they build Fx commands.
                // Callers must use this exact segment.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx":
                    command = new SchedulerFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx":
                    command = new CounterFxCommand(this);
                    break;
                #endregion

                #region Help
                // The Help keys are split between this region and a second Help region further
                // down. The split has no effect on matching.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout":
                    command = new AboutCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool":
                    command = new UpdateUwpToolCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow":
                    command = new DebugWindowCommand(this);
                    break;
                #endregion

                #region Function
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx":
                    command = new DpoFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx":
                    command = new MzcFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx":
                    command = new IndicatorFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx":
                    command = new FastDisplayFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx":
                    command = new SmsFunctionFxCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx":
                    command = new MailFunctionFxCommand(this);
                    break;
                #endregion

                #region Help
                // Three help keys cover the general, compatibility and car park variants, each
                // mapped to its own type.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp":
                    command = new HelpCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility":
                    command = new HelpCompatibilityCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark":
                    command = new HelpCarParkCommand(this);
                    break;
                #endregion

                #region Controller
                // One key covers both locking and unlocking. Which action results is left to the
                // constructed command.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController":
                    command = new LockUnlockControllerFromPasswordToControllerCommand(this);
                    break;
                #endregion

                #region MultiConfiguration
                // Ten switch keys cover configurations 1 through 10. For example,
                // CmdSwitchToConfiguration10 builds SwitchToConfiguration10Command, while a key
                // ending in CmdSwitchToConfiguration11 or CmdSwitchToConfiguration0 matches
                // nothing and returns null. Supporting another slot takes a new case here.
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1":
                    command = new SwitchToConfiguration1Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2":
                    command = new SwitchToConfiguration2Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3":
                    command = new SwitchToConfiguration3Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4":
                    command = new SwitchToConfiguration4Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5":
                    command = new SwitchToConfiguration5Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6":
                    command = new SwitchToConfiguration6Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7":
                    command = new SwitchToConfiguration7Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8":
                    command = new SwitchToConfiguration8Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9":
                    command = new SwitchToConfiguration9Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10":
                    command = new SwitchToConfiguration10Command(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration":
                    command = new AddNewConfigurationCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations":
                    command = new ManageConfigurationsCommand(this);
                    break;
                // This key has the Carpark segment and shares its last segment,
                // CmdManageConfigurations, with the key just above. The two are still distinct
                // literals: the one above builds ManageConfigurationsCommand, this one builds
                // SendConfigurationToCpyCommand.
                case "IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations":
                    command = new SendConfigurationToCpyCommand(this);
                    break;
                #endregion

                #region Diagnostic
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic":
                    command = new DiagnosticCommand(this);
                    break;

                // TemplateManager sits in the Diagnostic region but has its own key and type.
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager":
                    command = new TemplateManagerCommand(this);
                    break;
                #endregion

                #region Control Station
                // The key ends in CmdGroupLightFx, but the type is GroupLightCommand, without Fx.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx":
                    command = new GroupLightCommand(this);
                    break;
                #endregion

                #region FX Function
                // The astronomical clock, switch and program keys follow the usual pattern, each
                // with the Function segment.
                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx":
                    command = new AstronomicalClockFxCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx":
                    command = new SwitchFxCommand(this);
                    break;

                case "IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx":
                    command = new ProgramFxCommand(this);
                    break;
                #endregion

                #region ImportModules
                // ImportExcelFile has no Cmd prefix on its last segment, unlike the template key
                // beside it. The literal must be passed exactly as shown.
                case "IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile":
                    command = new ImportExcelFileCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile":
                    command = new GetExcelTemplateFileCommand(this);
                    break;
                #endregion

                #region Controller
                // The reboot, reset-configuration and factory-reset keys in this region only
                // construct their commands. Nothing here invokes them.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerReboot":
                    command = new ControllerRebootCommand(this);
                    break;
                    #region LoRa Management
                // The LoRa region opens and closes around this single case inside the Controller
                // region. This nesting affects folding only.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile":
                    command = new ImportLoRaFileCommand(this);
                    break;
                #endregion
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration":
                    command = new ControllerResetConfigurationCommand(this);
                    break;
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset":
                    command = new ControllerFactoryResetCommand(this);
                    break;

                // Like ImportExcelFile, this key has no Cmd prefix on its last segment.
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.DisasterRecoverySetup":
                    command = new DisasterRecoverySetupCommand(this);
                    break;
                #endregion
                // This case lies after the Controller region closes but inside the enclosing
                // Management region, and its Configuration segment matches neither label. It
                // builds a new VirtualCarParkCommand and leaves the VirtualCarPark property
                // unchanged, because this method never reads or writes that property.
                case "IXRITOR.SxTool.Windows.Main.Command.Configuration.VirtualCarPark":
                    command = new VirtualCarParkCommand(this);
                    break;
                #endregion
            }
            // Returns either the new command from the matched case or null when no case matched.
            // Callers that bind or run the result must handle null.
            return command;
        }
    }
}
