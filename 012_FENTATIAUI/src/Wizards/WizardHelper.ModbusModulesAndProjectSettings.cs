/*
 * These static launchers open modal wizards that either add a Modbus serial or TCP/IP module to
 * the current installation or edit project-wide settings. Each method registers the dialog invoker
 * handlers, shows a wait cursor while it builds a Wizard3 with its view model and an ordered list
 * of step pages, stores the controller in the shared _currentWizardController field, clears the
 * cursor and shows the dialog. Only when ShowDialog returns true is anything written. The module
 * launchers set the network family and requested network, then insert the module into
 * CurrInstallation. The settings launchers store their view model and publish
 * WizardSettingsChanged. The TCP/IP master launcher also runs an edit session on the
 * ModbusTcpIpConnectionManager singleton and ends it with a commit or a plain stop, depending on
 * the dialog outcome.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Model.Management.Modbus.Master.Connections.Tokens.Request;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;
using FENTATIA.UI.Wizards.CurrentProjectSettings;
using FENTATIA.UI.Wizards.MasterProjectSettings;
using ViewModelAddMasterGenerator = FENTATIA.UI.Wizards.AddModule.MasterGenerator.AddMasterGeneratorViewModel;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Wizards.Events;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;
using FENTATIA.UI.Core;
using Keys = FENTATIA.Localization.Keys.Wizards;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        /// <summary>
        /// Adds a serial master on port 2 and returns null when the wizard is cancelled. When
        /// accepted, the family is ModbusRTU and the requested network is fixed to "COM_2". The
        /// result comes from Insert through an `as` cast, so it is also null when the inserted
        /// object is not an IModuleSubMaster.
        /// </summary>
        public static IModuleSubMaster AddModuleModbusRTUCom2Master(ILocation parent)
        {
            // Paired with the UnregisterInvokerHandlers call at the end of the method, which runs
            // on both the accept path and the cancel path.
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            // The wait cursor covers only the construction of the controller and its pages. It is
            // reset to null before ShowDialog, so the modal dialog itself runs with the normal
            // cursor.
            Mouse.OverrideCursor = Cursors.Wait;

            // The controller goes into the shared static field, which every launcher overwrites,
            // and the code below reads WzModel back from it. The type string given to the view
            // model is the same one given to Step1_NameAndMode.
            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/RS485-80x80.png", true, true) 
            { 
                WizardTitle = Keys.Module.AddModule.WizardTitle, 
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.Serial.Master.Port2 
            },
                new AddMasterGeneratorViewModel("RS485COM2MASTER", parent));


            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("RS485COM2MASTER"));
            // The location step receives the Module of the same view model instance, so any
            // changes it makes land on the object that Insert later receives.
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            // Pages are shown in list order: name and mode first, then location.
            _currentWizardController.SetupPages(pages);

            IModuleSubMaster result = null;

            Mouse.OverrideCursor = null;
            // ShowDialog returns bool?, and comparing it with true treats both false and null as a
            // cancel.
            if (_currentWizardController.ShowDialog() == true)
            {

                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                // These fields are set after the dialog closes, which overwrites whatever the
                // steps left in AdditionaInfo, and before Insert consumes them.
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                vm.AdditionaInfo.RequestedNetwork = "COM_2";
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMaster;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }


        /// <summary>
        /// Same flow as the port-2 master, but for a slave on port 1, with RequestedNetwork
        /// "COM_1". The return type is still IModuleSubMaster.
        /// </summary>
        public static IModuleSubMaster AddModuleModbusRTUCom1Slave(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/RS485-80x80.png", true, true)
            {
                WizardTitle = Keys.Module.AddModule.WizardTitle,
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.Serial.Slave.Port1
            },
                new AddMasterGeneratorViewModel("RS485COM1SLAVE", parent));


            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("RS485COM1SLAVE"));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            _currentWizardController.SetupPages(pages);

            IModuleSubMaster result = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {

                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                vm.AdditionaInfo.RequestedNetwork = "COM_1";
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMaster;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }


        /// <summary>
        /// Port-2 slave. It uses the same family and network ("COM_2") as
        /// AddModuleModbusRTUCom2Master and differs only in the type string "RS485COM2SLAVE" and
        /// the subtitle.
        /// </summary>
        public static IModuleSubMaster AddModuleModbusRTUCom2Slave(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/RS485-80x80.png", true, true)
            {
                WizardTitle = Keys.Module.AddModule.WizardTitle,
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.Serial.Slave.Port2
            },
                new AddMasterGeneratorViewModel("RS485COM2SLAVE", parent));


            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("RS485COM2SLAVE"));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            _currentWizardController.SetupPages(pages);

            IModuleSubMaster result = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {

                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                vm.AdditionaInfo.RequestedNetwork = "COM_2";
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMaster;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }



        /// <summary>
        /// TCP/IP slave. Unlike the TCP/IP master launchers, which ask NetRepos for the first free
        /// network, it always requests the fixed network name "TCPIP".
        /// </summary>
        public static IModuleSubMaster AddModuleModbusTCPIPSlave(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/disable.png", true, true)
            {
                WizardTitle = Keys.Module.AddModule.WizardTitle,
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.TcpIp.Slave
            },
                new AddMasterGeneratorViewModel("TCPIPSLAVE", parent));


            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("TCPIPSLAVE"));
            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            _currentWizardController.SetupPages(pages);

            IModuleSubMaster result = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {

                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusTCP;
                vm.AdditionaInfo.RequestedNetwork = "TCPIP";
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMaster;
            }
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }


        /// <summary>
        /// TCP/IP master. Besides inserting the module, it creates a connection in
        /// ModbusTcpIpConnectionManager inside an edit session. The wizard edits a copy of that
        /// connection, and the copy's values are written back only when the dialog is accepted.
        /// </summary>
        public static IModuleSubMasterTcpIpMaster AddModuleModbusTCPIPMaster(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;

            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcp-80x80.png", true, true)
            {
                WizardTitle = Keys.Module.AddModule.WizardTitle,
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.TcpIp.Master
            },
                new AddMasterGeneratorViewModel("TCPIPMASTER", parent));

            // Wizard-side copy of the connection settings. Step1_NameAndMode edits this copy
            // instead of the manager's connection object.
            MasterGeneratorTCPIPMasterViewModel newTcpIpConnection = new MasterGeneratorTCPIPMasterViewModel();
            ModbusTcpIpConnectionManager theConnectionMng = ModbusTcpIpConnectionManager.Instance;
            // StartEdit is sent before GetNewConnection. The session it opens is closed by one of
            // the two StopEdit requests at the end of the method, whichever way the dialog ends.
            theConnectionMng.ProcessToken(TokenFactory.StartEditRequest());
            GetNewConnectionResponse response = theConnectionMng.ProcessToken(TokenFactory.GetNewConnectionRequest()) as GetNewConnectionResponse;
            // The manager's new connection supplies the defaults (UId, address, port, timing,
            // remap flags and word order) that are copied into the wizard view model below.
            ModbusTcpIpConnection theNewTcpIpModule = response.ModbusTcpIpConnection;

            newTcpIpConnection.ConnectionUId = theNewTcpIpModule.ConnectionUId;
            newTcpIpConnection.IpAddress = theNewTcpIpModule.IpAddress;
            newTcpIpConnection.IpPort = theNewTcpIpModule.IpPort;

            ViewModelAddMasterGenerator vmModule = _currentWizardController.WzModel as ViewModelAddMasterGenerator;
            
            // The module name is copied into the connection copy only when WzModel has the
            // expected type.
            if (vmModule != null)
            {
                newTcpIpConnection.Name = vmModule.Name;
            }

            newTcpIpConnection.RequestInterval = theNewTcpIpModule.RequestInterval;
            newTcpIpConnection.ResponseTimeout = theNewTcpIpModule.ResponseTimeout;
            newTcpIpConnection.ReadOneWordRemap = theNewTcpIpModule.ReadOneWordRemap;
            newTcpIpConnection.ReadTwoWordRemap = theNewTcpIpModule.ReadTwoWordRemap;
            newTcpIpConnection.ReadFourWordRemap = theNewTcpIpModule.ReadFourWordRemap;
            newTcpIpConnection.WriteOneWordRemap = theNewTcpIpModule.WriteOneWordRemap;
            newTcpIpConnection.WriteTwoWordRemap = theNewTcpIpModule.WriteTwoWordRemap;
            newTcpIpConnection.WriteFourWordRemap = theNewTcpIpModule.WriteFourWordRemap;
            // The names differ between the two types: the manager's ResponseWordOrder maps to the
            // view model's SelectedWordOrder here, and the reverse mapping is applied after the
            // dialog is accepted.
            newTcpIpConnection.SelectedWordOrder = theNewTcpIpModule.ResponseWordOrder;

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            // Unlike the other module launchers, this step also receives the connection view
            // model, so the name-and-mode page can edit the connection settings.
            pages.Add(new Step1_NameAndMode("TCPIPMASTER", newTcpIpConnection));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            _currentWizardController.SetupPages(pages);

            IModuleSubMasterTcpIpMaster result = null;

            Mouse.OverrideCursor = null;
            // Records whether the dialog was accepted and Insert ran. This flag decides whether
            // the session is committed or only stopped.
            bool insertOk = false;
            if (_currentWizardController.ShowDialog() == true)
            {

                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusTCP;
                // The requested network is chosen when the dialog is accepted, as the first
                // ModbusTCP network that NetRepos reports as available.
                vm.AdditionaInfo.RequestedNetwork = CurrInstallation.NetRepos.GetFirstAvailableNetworkEnum(NetworkFamilies.ModbusTCP);
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMasterTcpIpMaster;
                insertOk = true;
            }

            if (insertOk)
            {
                // Links the manager's connection to the inserted module through its UId. The name
                // comes from the inserted module, not from the wizard copy.
                theNewTcpIpModule.InstallationUId = result.UId;
                theNewTcpIpModule.IpAddress = newTcpIpConnection.IpAddress;
                theNewTcpIpModule.IpPort = newTcpIpConnection.IpPort;
                theNewTcpIpModule.Name = result.Name;
                theNewTcpIpModule.RequestInterval = newTcpIpConnection.RequestInterval;
                theNewTcpIpModule.ResponseTimeout = newTcpIpConnection.ResponseTimeout;
                theNewTcpIpModule.ReadOneWordRemap = newTcpIpConnection.ReadOneWordRemap;
                theNewTcpIpModule.ReadTwoWordRemap = newTcpIpConnection.ReadTwoWordRemap;
                theNewTcpIpModule.ReadFourWordRemap = newTcpIpConnection.ReadFourWordRemap;
                theNewTcpIpModule.WriteOneWordRemap = newTcpIpConnection.WriteOneWordRemap;
                theNewTcpIpModule.WriteTwoWordRemap = newTcpIpConnection.WriteTwoWordRemap;
                theNewTcpIpModule.WriteFourWordRemap = newTcpIpConnection.WriteFourWordRemap;
                theNewTcpIpModule.ResponseWordOrder = newTcpIpConnection.SelectedWordOrder;

                // CommitAndStopEdit hands the updated connection back to the manager and ends the
                // edit session.
                theConnectionMng.ProcessToken(TokenFactory.StopEditRequest(theNewTcpIpModule,               StopEditRequest.StopStrategies.CommitAndStopEdit));

            }
            else
            {
                // On cancel, the session is ended with PlainStopEdit instead of CommitAndStopEdit,
                // and the edited values are never copied back to theNewTcpIpModule.
                theConnectionMng.ProcessToken(TokenFactory.StopEditRequest(theNewTcpIpModule, StopEditRequest.StopStrategies.PlainStopEdit));

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }

        /// <summary>
        /// TCP/IP master variant with the type string "TCPIPMASTERDCT". It follows the plain
        /// add-module flow without a connection manager session, but like the TCP/IP master it
        /// takes the first available ModbusTCP network from NetRepos.
        /// </summary>
        public static IModuleSubMaster AddModuleModbusTCPIPMasterDCT(ILocation parent)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);
            Mouse.OverrideCursor = Cursors.Wait;


            _currentWizardController = new WizardController(new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcp-80x80.png", true, true)
            {
                WizardTitle = Keys.Module.AddModule.WizardTitle,
                WizardSubTitle = Keys.Module.ModuleTypes.Modbus.TcpIp.MasterDct
            },
                new AddMasterGeneratorViewModel("TCPIPMASTERDCT", parent));


            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step1_NameAndMode("TCPIPMASTERDCT"));

            pages.Add(new FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2.CurrentLocationWizardStep((_currentWizardController.WzModel as ViewModelAddMasterGenerator).Module))
            ;
            _currentWizardController.SetupPages(pages);



            IModuleSubMaster result = null;

            Mouse.OverrideCursor = null;

            if (_currentWizardController.ShowDialog() == true)
            {
                
                ViewModelAddMasterGenerator vm = (ViewModelAddMasterGenerator)_currentWizardController.WzModel;
                vm.AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusTCP;
                vm.AdditionaInfo.RequestedNetwork = CurrInstallation.NetRepos.GetFirstAvailableNetworkEnum(NetworkFamilies.ModbusTCP);
                result = CurrInstallation.Insert(vm.Module, vm.AdditionaInfo) as IModuleSubMaster;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return result;
        }

        /// <summary>
        /// Edits the current project settings. The page list depends on
        /// CurrInstallation.CurrentToolVersion.ToolType, and the settings are stored only when the
        /// dialog is accepted.
        /// </summary>
        public static void GetCurrentProjectSettings(ApplicationData appData = null)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            Mouse.OverrideCursor = Cursors.Wait;
            // Unlike the module wizards, which pass true, true, this wizard is built with both
            // boolean flags set to false.
            Wizard3 wizard = new Wizard3(
                 "pack://application:,,,/UWP.UI;component/Resources/systemsetupblue-80x80.png", false, false);

            wizard.WizardTitle = Keys.ProjectSettings.WizardTitle;
            wizard.WizardSubTitle = Keys.ProjectSettings.WizardSubtitle;

            // The view model is created before the controller and passed in, and the code reads it
            // back through WzModel after the dialog closes.
            CurrentProjectSettingsViewModel model = new CurrentProjectSettingsViewModel();
            _currentWizardController = new WizardController(wizard, model);

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step20_InstallerInformation());
            pages.Add(new Step50_ComunicationSettings());
            // The BACnet setup page is added only for the Bacnet, BACnetIp and DataCollector tool
            // types. It sits between the communication settings and the other settings.
            if ( (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Bacnet) ||
                 (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.BACnetIp) ||
                 (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.DataCollector) )
            {
                pages.Add(new Step60_BACnetSetup());
            }
            pages.Add(new CurrentProjectSettings.Step30_OtherSettings());
            pages.Add(new Step40_ModulesTags());
            pages.Add(new Step70_DefineLocation());
            pages.Add(new Step90_MailSmsSetup());

            // The Sofia protocol page is added for the CarPark, Bacnet and DataCollector tool
            // types, after the mail and SMS step.
            if ((CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.CarPark) ||
                (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.Bacnet) ||
                (CurrInstallation.CurrentToolVersion.ToolType == ToolVersionType.DataCollector))
            {
                pages.Add(new Step110_SofiaProtocol());
            }
            // The Sentilo page is added for every tool type except CopyServer. In debug mode it is
            // added for CopyServer as well.
            if (CurrInstallation.IsDebugMode || (CurrInstallation.CurrentToolVersion.ToolType != ToolVersionType.CopyServer))
            {
                pages.Add(new Step120_SentiloProtocol());
            }

            // The HTTP port page is always last. For example, a CarPark tool outside debug mode
            // gets: installer info, communication, other settings, tags, location, mail/SMS,
            // Sofia, Sentilo, HTTP port.
            pages.Add(new Step130_HttpPort());


            _currentWizardController.SetupPages(pages);

            
            Mouse.OverrideCursor = null;

            if(_currentWizardController.ShowDialog() == true)
            {
                ((CurrentProjectSettingsViewModel)_currentWizardController.WzModel).StoreToCurrentSubProjectSettings();
                // After the settings are stored, property-change notification is raised for the
                // whole document so that anything bound to it re-reads the values. The
                // settings-changed event is published after that.
                CurrInstallation.Document.NotifyAllPropertyChanged();
                EventSrv.Publish(new WizardSettingsChanged());
            }


            // This flag is set whether the dialog was accepted or cancelled.
            CurrInstallation.IsNecessaryCompiling = true;
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

        }

        /// <summary>
        /// Edits the master project settings with three fixed pages, the copy-server settings
        /// first, and applies them only when the dialog is accepted.
        /// </summary>
        public static void GetMasterProjectSettings(ApplicationData appData = null)
        {
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

             Mouse.OverrideCursor = Cursors.Wait;
            Wizard3 wizard = new Wizard3(
                 "pack://application:,,,/UWP.UI;component/Resources/systemsetupred-80x80.png", false, false);

            // This wizard takes its title and subtitle from the CarparkSettings localization keys
            // and uses the red setup icon, which tells it apart from the blue current-project
            // wizard.
            wizard.WizardTitle = Keys.CarparkSettings.WizardTitle;
            wizard.WizardSubTitle = Keys.CarparkSettings.WizardSubtitle;

            MasterProjectSettingsViewModel model = new MasterProjectSettingsViewModel();
            _currentWizardController = new WizardController(wizard, model);

            IList<WizardStepPage> pages = new List<WizardStepPage>();
            pages.Add(new Step40_CpyServerSettings());
            pages.Add(new Step10_ConfigurationsSettings());
            pages.Add(new Step20_CarParkSettings());

            _currentWizardController.SetupPages(pages);


            Mouse.OverrideCursor = null;
            // Unlike GetCurrentProjectSettings, the accept path here publishes
            // WizardSettingsChanged without calling NotifyAllPropertyChanged on the document.
            if (_currentWizardController.ShowDialog() == true)
            {
                ((MasterProjectSettingsViewModel)_currentWizardController.WzModel).StoreToMasterProjectSettings();
                EventSrv.Publish(new WizardSettingsChanged());
            }
            // This flag is set on both the accept path and the cancel path, as in
            // GetCurrentProjectSettings.
            CurrInstallation.IsNecessaryCompiling = true;
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

        }



    }
}
