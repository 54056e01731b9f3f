/*
 * Builds the main window's command objects and the boolean gates that decide when each command may
 * run. SetupCommands fills the command properties, mostly through GetCustomizableCommand, which
 * pairs a base command with customization info that supplies visibility, caption and icons under
 * one system-name key. A few commands are instead constructed directly around this view model. The
 * gate properties are computed on every read from the current installation's flags (live data,
 * task in progress, controller busy, connection), the location last selected in Context, and the
 * master project settings. Most controller operations share ExecuteBaseCondition, so changing that
 * one property changes all of them together.
 */
#region using directives

using System;
using System.Linq;
using Dispatcher.Library;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Ribbon;
using NLog;
using SxTOOL.Commands;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Customizations;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.Remote;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows;
using CommonReference = FENTATIA.ObjectModel.CommonReference;

#endregion

namespace SxTOOL
{
  /// <summary>
  /// Class MainViewViewModel.
  /// </summary>
  public partial class MainViewViewModel : BaseViewModel
  {
    #region Properties Management

    #region Installation commands

    /// <summary>
    /// This function setups all the commands that will be used when the user clicks with right / left button over TreeView.
    /// </summary>
    /// <remarks>This function uses ICommand commands as a type to represent any click event that happens on TreeView.</remarks>
    private void SetupCommands()
    {
      #region IXRITOR.SxTool.Windows.Main

      // Each string is a system name that serves as the key for both the customization lookup and
      // the base command lookup in GetCustomizableCommand. Its middle segment (Controller, Bus,
      // View, Function, Modbus, Report, Configuration and so on) groups related commands. A key
      // that differs from the one the customization data or the command factory expects changes
      // the caption, icon and behaviour together. Each assignment is independent, so the order of
      // these lines has no effect.
      About                           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdAbout");
      UpdateUwpTool                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateUwpTool");
      // The bus-creation commands come in pairs for each serial port, one master and one slave.
      // The TCP/IP and master-generator variants further down follow the same pattern: each is a
      // separate command with its own key.
      AddCom1ModbusMaster             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusMaster");
      AddCom1ModbusSlave              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom1ModbusSlave");
      AddCom2ModbusMaster             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusMaster");
      AddCom2ModbusSlave              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddCom2ModbusSlave");
      AddLocation                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdAddLocation");
      AddMasterGenerator              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGenerator");
      AddMasterGeneratorCarPark       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorCarPark");
      AddMasterGeneratorSimpleDupline = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorSimpleDupline");
      AddMasterGeneratorWireless      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWireless");
            // The wireless V2 and the two LoRa generator commands are registered in the same way
            // as the other generator variants. Each one needs its own key in the customization
            // data so that it can be shown or hidden on its own.
            AddMasterGeneratorWirelessV2    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorWirelessV2");
            AddMasterGeneratorLora          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRa");
            AddMasterGeneratorLoraNorthAmerica          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddMasterGeneratorLoRaNorthAmerica");
            AddModule                       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdAddModule");
      AddNewConfiguration             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdAddNewConfiguration");
      AddTCPIPModbusMaster            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMaster");
      AddTCPIPModbusMasterDCT         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusMasterDCT");
      AddTCPIPModbusSlave             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdAddTCPIPModbusSlave");
      // Lines whose key has the Function segment create function blocks in the configuration.
      // Their enablement in this view model goes through CanExecuteFx or one of the variants
      // derived from it.
      AnalogComparatorFx              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogComparatorFx");
      AnalogPidFx                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogPidFx");
      AnalogueOutputFx                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAnalogueOutputFx");
      AstronomicalClockFx             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdAstronomicalClockFx");
      CarHeatingFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdCarHeatingFx");
      CarparkDiagnosticManager        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdCarparkDiagnosticManager");
      ChillerFx                       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdChillerFx");
      CompileSubProject               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdCompileSubProject");
      // A single command covers both connecting and disconnecting, so its base command and any
      // caption it shows depend on the current connection state rather than on two separate
      // entries.
      ConnectDisconnectToController   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Connect.CmdConnectDisconnectToController");
      ControllerDiscovery             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerDiscovery");
      ControllerPassword              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerPassword");
      CounterFx                       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCounterFx");
      CpyDiscovery                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCpyDiscovery");
      CreateEdeFile                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bacnet.CmdCreateEdeFile");
      CreateModbuscsvMap              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbuscsvMap");
      CreateModbusFrameEditor         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdCreateModbusFrameEditor");
      ModbusDriverEditor              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusDriverEditor");
      CreateNetworkFile               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdCreateNetworkFile");
      DatabaseManagement              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDatabaseManagement");
      DisasterRecoverySetup           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.DisasterRecoverySetup");
      DebugWindow                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdDebugWindow");
      DeleteDatabaseManagement        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDeleteDatabaseManagement");
      Diagnostic                      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic");
      DigitalThermostatCompatibilityFx= GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDigitalThermostatCompatibilityFx");      
      DimmerSequenceFx                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDimmerSequenceFx");
      DisableLiveSignals              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdDisableLiveSignals");
      DisableWebServer                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDisableWebServer");
      DiscoveryNetworkDevice          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdDiscoveryNetworkDevice");
      DpoFx                           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdDpoFx");
      DynDNSSetup                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdDynDNSSetup");
      EnableLiveSignals               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdEnableLiveSignals");
      EnableWebServer                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEnableWebServer");
      EraseEventDatabase              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseEventDatabase");
      EraseHistoryDatabase            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdEraseHistoryDatabase");
      ExportDriver                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdExportDriver");
      ExportSettings                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdExportSettings");
      FastDisplayFx                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdFastDisplayFx");
      GenerateParameters              = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters");
      GetExcelTemplateFile            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.ImportModules.CmdGetExcelTemplateFile");
      GlobalNewCommand                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.New");
      GroupLightFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdGroupLightFx");
      Help                            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHelp");
      HelpCarPark                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCarPark");
      HelpCompatibility               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHelpCompatibility");
      HideAll                         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideAll");
      HideFunctions                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideFunctions");
      HideLocations                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLocations");
      HideLogs                        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideLogs");
      HideModules                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideModules");
      HideSignals                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSignals");
      HideSubnetModules               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdHideSubnetModules");      
      HourCountingFx                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdHourCountingFx");
      ImportDriverDctFromFileSystem   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverDctFromFileSystem");
      ImportDriverFromFileSystem      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromFileSystem");
      ImportDriverFromNet             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdImportDriverFromNet");
      ImportExcelFile                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.ImportModules.ImportExcelFile");
      ImportSettings                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdImportSettings");
      IndicatorFx                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIndicatorFx");
      IntruderMainFx                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderMainFx");
      IntruderSecondaryFx             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSecondaryFx");
      IntruderSirenFx                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdIntruderSirenFx");
      LightConstFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightConstFx");
      LightDaliFx                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDaliFx");
      LightDimmableCompatibilityFx    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableCompatibilityFx");
      LightDimmableFx                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightDimmableFx");
      LightOnOffFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdLightOnOffFx");
      LockUnlockControllerFromPasswordToController = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController");
      MailFunctionFx                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMailFunctionFx");
      // These two window-lifecycle commands are constructed directly with this view model rather
      // than through GetCustomizableCommand. As a result, they get no customization-driven
      // visibility, content or glyph.
      MainWindowClosing               = new Commands.MainWindowClosing(this);
      MainWindowLoaded                = new Commands.MainWindowLoaded(this);
      ManageConfigurations            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdManageConfigurations");
      MathAnalogFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMathAnalogFx");
      ModbusConverter                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Modbus.CmdModbusConverter");
      ModbusManagement                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Manager.CmdModbusManagement");
      ModbusOutputBridgeFx            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusOutputBridgeFx");
      ModbusTcpOutputBridgeFx         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdModbusTcpOutputBridgeFx");
      ModuleInLocationDiscovered      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered");
      ModulesDiscovery                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModulesDiscovery");
      MultigateFx                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMultigateFx");
      MzcFx                           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdMzcFx");
      OpenBacnetManagementCommand     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Manager.CmdBacnetManagement");
      OpenBacnetReport                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdBacnetReport");
      OpenBillOfMaterialsReport       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdBillOfMaterialsReport");
      OpenCommand                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.Open");
      OpenFunctionListReport          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdFunctionListReport");
      OpenMasterProjectSettings       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.MasterProject.CmdOpenMasterProjectSettings");
      OpenModbusTCPIPMapReport        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdModbusTCPIPMapReport");
      OpenModuleListReport            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdModuleListReport");
            // The two file-import commands use keys under the Configuration segment, next to Open
            // and Save, so they are customized together with the other configuration file
            // commands.
            ImportSxWebFileCommand         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSxWebFile");
            ImportSccFileCommand         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.ImportSccFile");
      // OpenRecentFile also bypasses the customization lookup and is built around this view model.
      // It is the third direct construction in this method, alongside the two window-lifecycle
      // commands.
      OpenRecentFile                  = new OpenRecentFileCommand(this);
      OpenSignalsAddressEnergyReport  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdSignalsAddressEnergyReport");
      OpenSimpleDuplineModuleReport   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Report.CmdSimpleDuplineModuleReport");
      OpenSubProjectSetup             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenSubProjectSetup");
      OpenTemplateProjectSettings     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.SubProject.CmdOpenTemplateProjectSettings");
      OpenWebUrlForReports            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOpenWebUrlForReports");
      OrphanModulesDiscovery          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdOrphanModulesDiscovery");
      ParameterAccessPolicies         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies");
      ProgramFx                       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdProgramFx");
      ReadDatabase                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReadDatabase");
      ReceiveConfigurationFromController = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdReceiveConfigurationFromController");
      RemoteModbusVariableFx          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRemoteModbusVariableFx");
      RemoveContext                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdRemoveContext");            
      // ResetCurrentSubProjectCommand uses the key segment ResetCurrent rather than the
      // Cmd-prefixed form used by most keys. The lookup matches the literal string, so any rename
      // has to keep both sides identical.
      ResetCurrentSubProjectCommand   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.SubProject.ResetCurrent");
      RestoreAll                      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreAll");
      RestoreCustom                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdRestoreCustom");
      RollerblindCompatibilityFx      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindCompatibilityFx");
      RollerblindFx                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindFx");
      RollerblindNoTiltFx             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdRollerblindNoTiltFx");
      SaveAsCommand                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.SaveAs");
      SaveCommand                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.Save");
      SaveCustom                      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdSaveCustom");      
      SchedulerFx                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSchedulerFx");
      SendConfigurationToController   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSendConfigurationToController");
      SendConfigurationToCpy          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Carpark.CmdManageConfigurations");
      SequenceFx                      = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSequenceFx");      
      SetControllerDateAndTime        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdSetControllerDateAndTime");
      ShowFunctions                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdShowFunctions");
      ShowLocations                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLocations");
      ShowLogs                        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdShowLogs");
      ShowModules                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdShowModules");
      ShowSignals                     = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdShowSignals");
      ShowSubnetModules               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Bus.CmdShowSubnetModules");      
      SimulatedHabitationFx           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSimulatedHabitationFx");
      SmokeAlarmFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmokeAlarmFx");
      SmsFunctionFx                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSmsFunctionFx");
      SwitchFx                        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdSwitchFx");
      // The ten configuration-switch commands are assigned in string-sort order (1, 10, 2 …).
      // Because each line is independent, this ordering does not affect which configuration a
      // command targets; that is fixed only by its key.
      SwitchToConfiguration1          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration1");
      SwitchToConfiguration10         = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration10");
      SwitchToConfiguration2          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration2");
      SwitchToConfiguration3          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration3");
      SwitchToConfiguration4          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration4");
      SwitchToConfiguration5          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration5");
      SwitchToConfiguration6          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration6");
      SwitchToConfiguration7          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration7");
      SwitchToConfiguration8          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration8");
      SwitchToConfiguration9          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.CmdSwitchToConfiguration9");
      TemperatureRegulationCompatibilityFx = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureRegulationFx");
      TemperatureZoneFx               = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTemperatureZoneFx");
      TemplateManager                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.View.CmdTemplateManager");      
      TempSysCoolFx                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysCoolFx");
      TempSysHeatFx                   = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTempSysHeatFx");
      TimerDelayFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerDelayFx");
      TimerIntervalFx                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerIntervalFx");
      TimerRecyclingFx                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTimerRecyclingFx");
      TwinAnalogueOutputFx            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputFx");
      TwinAnalogueOutputGroupFx       = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinAnalogueOutputGroupFx");
      TwinDigitalOutputFx             = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputFx");
      TwinDigitalOutputGroupFx        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdTwinDigitalOutputGroupFx");
      // The firmware update, reboot, configuration reset and factory reset commands all use
      // Controller keys. How enabled they are depends on gates such as ExecuteControllerCommand,
      // which falls back on ExecuteBaseCondition.
      UpdateControllerFirmware        = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdUpdateControllerFirmware");
      ControllerReboot                = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerReboot");
      ControllerResetConfiguration    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerResetConfiguration");
      ControllerFactoryReset          = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdControllerFactoryReset");      
      WaterAlarmFx                    = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWaterAlarmFx");
      WindowCompatibilityFx           = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowCompatibilityFx");
      WindowControlFx                 = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Function.CmdWindowControlFx");
            ImportModuleLoRaFile            = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Controller.CmdImportLoRaFile");
            VirtualCarPark                  = GetCustomizableCommand("IXRITOR.SxTool.Windows.Main.Command.Configuration.VirtualCarPark");
            #endregion
    }

    /// <summary>
    /// Get customizable command.
    /// </summary>
    /// <param name="systemName">System name of the command.</param>
    /// <returns>Customizable command.</returns>
    public CustomizableCommand GetCustomizableCommand(string systemName)
    {
      // The customization info is fetched first because its SystemName, not the raw argument, is
      // what the content and glyph lookups below receive, and it is the name passed to the
      // command's constructor.
      var customizationInfo = CustomizationManager.Instance.GetCustomizationInfo(systemName);
      // The executable behaviour is resolved from the original systemName argument. The
      // customization info only decorates this base command and does not replace it.
      var baseCommandExec = GetBaseCommandBase(systemName);
      // The wrapper pairs the base command with the customization system name. Its object
      // initializer sets visibility from IsAvailable and fills the standard content, glyph and
      // large glyph from helper lookups keyed by the same name. For example, a command whose info
      // reports IsAvailable false is still created and assigned, but it has IsVisibile set to
      // false.
      var customizableCommand = new CustomizableCommand(baseCommandExec, customizationInfo.SystemName)
      {
        IsVisibile = customizationInfo.IsAvailable,
        Content = GetContent(customizationInfo.SystemName),
        Glyph = GetGlyph(customizationInfo.SystemName),
        LargeGlyph = GetLargeGlyph(customizationInfo.SystemName)
      };

      // A new wrapper is returned on every call, so calling this twice for the same key gives two
      // distinct command objects with the same settings.
      return customizableCommand;
    }

    #endregion

    #region CanExecute

    /// <summary>
    /// Checks if the add module command can be executed.
    /// </summary>
    public bool CanExecuteModule
    {
      // Adding a module is blocked while live data is on or a task runs, and also when the last
      // selected location is a lane location. For example, with a lane selected and no task
      // running, this returns false, while CanExecuteLocation returns true.
      get
      {
        return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && !Context.LastSelectedLocation.IsLaneLocation();
      }
    }

    /// <summary>
    /// Checks if the add location command can be executed.
    /// </summary>
    public bool CanExecuteLocation
    {
      // This mirrors CanExecuteModule but rejects line locations instead of lane locations. For
      // example, with a line location selected, adding a location is blocked, but adding a module
      // remains allowed if nothing else interferes.
      get
      {
        return !CurrInstallation.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && !Context.LastSelectedLocation.IsLineLocation();
      }
    }

    /// <summary>
    /// Checks if the add define functions and remote variables command can be executed.
    /// </summary>
    public bool CanExecuteFx
    {
      // This combines both location checks, so function blocks can be added only when the
      // selection is neither a line nor a lane location, and only while live data is off and no
      // task is in progress. The && chain stops at the first false term, so the location checks
      // are reached only when the installation is idle.
      get
      {
        return !CurrInstallation.IsLiveDataEnabled 
          && !CurrInstallation.IsTaskInProgress 
          && !Context.LastSelectedLocation.IsLineLocation() 
          && !Context.LastSelectedLocation.IsLaneLocation();
      }
    }

    /// <summary>
    /// This is a second name for CanExecuteFx, so any change to CanExecuteFx applies here too.
    /// Bindings that read either name always see the same value.
    /// </summary>
    public bool ExecuteFx
    {
      get
      {
        return CanExecuteFx;
      }
    }

    /// <summary>
    /// This builds on CanExecuteFx and adds two checks: only one SMS function is allowed per
    /// installation, and the document's modem type must permit SMS. For example, if an SMS function
    /// was already added, the result is false without the modem check being evaluated.
    /// </summary>
    public bool ExecuteSmsFunctionFx
    {
      get
      {
        return CanExecuteFx && !CurrInstallation.IsSmsAlreadyAdded && CommonReference.ModemType.AllowsUsingSms(CurrInstallation.Document.ModemType);
      }
    }

    /// <summary>
    /// This allows at most one mail function per installation, on top of the general function-block
    /// rules. Unlike the SMS gate, it does not consult the modem type.
    /// </summary>
    public bool ExecuteMailFunctionFxCommand
    {
      get
      {
        return CanExecuteFx && !CurrInstallation.IsMailAlreadyAdded;
      }
    }

    /// <summary>
    /// This is the shared gate for controller operations. It requires that no disaster-recovery
    /// lock is set, that a controller connection exists, and that the controller is not busy, live
    /// data is off and no task is in progress. The terms are evaluated left to right and stop at
    /// the first failure, so while the lock is set the connection manager is not queried.
    /// </summary>
    public bool ExecuteBaseCondition
    {
      get
      {
        return   !CtrlDisasterRecoverLockCmd
              && CurrInstallation.CommunicationManager.IsConnected
              && !CurrInstallation.IsControllerBusy
              && !CurrInstallation.IsLiveDataEnabled
              && !CurrInstallation.IsTaskInProgress;

      }
    }

    /// <summary>
    ///Receives configuration from controller.
    /// </summary>
    public bool ExecuteReceiveConfigurationFromControllerCommand
    {
      // Receiving the configuration needs nothing beyond the shared controller gate, so it is
      // enabled and disabled together with the other base-condition commands.
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// Modules discovery
    /// </summary>
    public bool ExecuteModulesDiscoveryCommand
    {
      // Module discovery uses the shared controller gate without any extra condition.
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// Orphan modules discovery
    /// </summary>
    public bool ExecuteOrphanModulesDiscoveryCommand
    {
      // Orphan-module discovery also uses only the shared controller gate, matching normal module
      // discovery.
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// Sending the configuration requires the shared gate and at least one download path (wireless
    /// or wired). It also needs a MAC address in the current sub-project settings, the first-time
    /// enable flag set, and no firmware-incompatibility notice showing.
    /// </summary>
    public bool ExecuteSendConfigurationToControllerCommand
    {
      get 
      {
        // For example: connected and idle, WirelessDownload true and WiredDownload false, a MAC
        // address present, EnableSendConfigurationToControllerFirstTime true and
        // FirmwareNotCompatibleIsVisible false gives true. If the incompatibility notice becomes
        // visible, the same state gives false.
        if (ExecuteBaseCondition &&
           (CurrInstallation.WirelessDownload || CurrInstallation.WiredDownload) &&
           ConfigurationModel.CurrentSubProjectSettings.HasMacAddress() && EnableSendConfigurationToControllerFirstTime &&
           !FirmwareNotCompatibleIsVisible)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Enable live signals from controller.
    /// </summary>
    public bool ExecuteEnableLiveSignalsCommand
    {
      // Enabling live signals uses the shared gate, which itself requires live data to be off. It
      // therefore can never be true while ExecuteDisableLiveSignalsCommand is true.
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// The car-park diagnostic manager depends only on live data being off. It checks neither the
    /// connection, nor running tasks, nor the disaster-recovery lock.
    /// </summary>
    public bool ExecuteCarparkDiagnosticManagerCommand
    {
      get { return !CurrInstallation.IsLiveDataEnabled; }
    }

    /// <summary>
    /// CPY command
    /// </summary>
    public bool ExecuteSendConfigurationToCpyCommand
    {
      // Sending to the car-park device does not require a controller connection. It requires the
      // disaster-recovery lock to be off, live data to be off, no task running, both the WAN and
      // LAN addresses in the master project settings to be non-empty (null counts as empty), and
      // the project not flagged as having no such device.
      get
      {
        return   !CtrlDisasterRecoverLockCmd
              && !CurrInstallation.IsLiveDataEnabled
              && !CurrInstallation.IsTaskInProgress
              && !String.IsNullOrEmpty(ConfigurationModel.MasterProjectSettings.WanIpAddress.Value)
              && !String.IsNullOrEmpty(ConfigurationModel.MasterProjectSettings.LanIpAddress.Value)
              && !ConfigurationModel.MasterProjectSettings.IsSbp2NoCpyController.Value;
      }
    }

    /// <summary>
    /// This returns exactly the flag that ExecuteSendConfigurationToCpyCommand requires to be
    /// false. As a result, when the other conditions there hold, at most one of the two commands is
    /// enabled.
    /// </summary>
    public bool ExecuteVirtualCarPark
    {
      get { return ConfigurationModel.MasterProjectSettings.IsSbp2NoCpyController.Value; }
    }

    /// <summary>
    /// Diagnostic command.
    /// </summary>
    public bool ExecuteDiagnosticCommand
    {
      // Diagnostics need only a live connection. They stay available while the controller is busy,
      // live data is on or a task is running.
      get
      {
        return CurrInstallation.CommunicationManager.IsConnected;
      }
    }

    /// <summary>
    /// Deleting database data goes through the shared controller gate, so it is blocked during any
    /// task, live-data session or disaster-recovery lock.
    /// </summary>
    public bool ExecuteDeleteDatabaseManagementCommand
    {
      get
      {
        return ExecuteBaseCondition;
      }
    }

    /// <summary>
    /// Saving the database uses the same shared gate as deleting it, so both are enabled or
    /// disabled together.
    /// </summary>
    public bool ExecuteSaveDatabaseCommand
    {
      get
      {
        return ExecuteBaseCondition;
      }
    }

    /// <summary>
    /// Opening the reports web page needs a connection and a controller that is not busy. Unlike
    /// the shared gate, it ignores the disaster-recovery lock, live data and running tasks.
    /// </summary>
    public bool ExecuteOpenWebUrlForReportsCommand
    {
      get
      {
        return CurrInstallation.CommunicationManager.IsConnected && !CurrInstallation.IsControllerBusy;
      }
    }

    /// <summary>
    /// The dynamic DNS setup is treated as an ordinary controller operation and uses the shared
    /// gate.
    /// </summary>
    public bool ExecuteDynDNSSetupCommand
    {
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// This is the general controller gate exposed for controller commands that have no gate of
    /// their own. It is identical to ExecuteBaseCondition.
    /// </summary>
    public bool ExecuteControllerCommand
    {
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// Locking or unlocking needs the shared gate, a non-empty password in the edit field (null or
    /// "" both fail), and a current controller password stored in the document.
    /// </summary>
    public bool ExecuteLockUnlockControllerFromPasswordToControllerCommand
    {
      get { return ExecuteBaseCondition && !String.IsNullOrEmpty(ControllerPasswordEditValue) && CurrInstallation.Document.HasCurrentControllerPassword; }
    }

    /// <summary>
    /// Setting the controller password itself needs only the shared gate. Unlike the lock/unlock
    /// gate, it does not require a password to be already present.
    /// </summary>
    public bool ExecuteControllerPasswordCommand
    {
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// Setting the controller's date and time uses the shared gate without extra checks.
    /// </summary>
    public bool ExecuteSetControllerDateAndTimeCommand
    {
      get { return ExecuteBaseCondition; }
    }

    /// <summary>
    /// This is the counterpart of enabling live signals. It requires live data to be on and does
    /// not check IsTaskInProgress, so a running task does not prevent turning live data off.
    /// </summary>
    public bool ExecuteDisableLiveSignalsCommand
    {
      get
      {
        // The disaster-recovery lock, connection and busy checks match those in
        // ExecuteBaseCondition. Only the live-data term is inverted, and the task term is omitted.
        return   !CtrlDisasterRecoverLockCmd
              && CurrInstallation.CommunicationManager.IsConnected
              && !CurrInstallation.IsControllerBusy
              && CurrInstallation.IsLiveDataEnabled;
      }
    }

    /// <summary>
    /// Common condition between Save and Save As.
    /// </summary>
    public bool ExecuteGenericCommand
    {
      // This returns true only when none of the three flags is set. For example, while a
      // configuration is loading (IsLoadingConfiguration true), Save and Save As stay disabled
      // even with live data off and no task running.
      get
      {
        return !(CurrInstallation.IsLiveDataEnabled || CurrInstallation.IsTaskInProgress || CurrInstallation.IsLoadingConfiguration);
      }
    }

    /// <summary>
    /// This is a gate for commands that only need no task to be running. Live data and the
    /// connection do not affect it.
    /// </summary>
    public bool ExecuteIsNotTaskInProgress
    {
      get
      {
        return !CurrInstallation.IsTaskInProgress;
      }
    }

    /// <summary>
    /// This is a gate for commands that only need live data to be off. Running tasks and the
    /// connection do not affect it.
    /// </summary>
    public bool ExecuteIsNotLiveDataEnabled
    {
      get
      {
        return !CurrInstallation.IsLiveDataEnabled;
      }
    }

    /// <summary>
    /// This and the following property read the same flag with opposite results, so for any single
    /// state exactly one of the enable-web-server and disable-web-server gates is true.
    /// </summary>
    public bool ExecuteIsWebServerEnabled
    {
      get { return CurrInstallation.IsWebServerEnabled; }
    }

    public bool ExecuteIsNotWebServerEnabled
    {
      get { return !CurrInstallation.IsWebServerEnabled; }
    }

    /// <summary>
    /// The result is true only when a context exists and its last selected location is a line
    /// location. Otherwise it is false, so callers get false rather than an exception when no
    /// context is set.
    /// </summary>
    private bool IsLastSelectedLocationLine
    {
      get
      {
        // Only Context is guarded. The other gates above dereference Context without this check.
        return Context != null && Context.LastSelectedLocation.IsLineLocation();
      }
    }

    #endregion

    #endregion
  }
}
