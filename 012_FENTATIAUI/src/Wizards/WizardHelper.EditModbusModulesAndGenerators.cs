/*
 * Opens modal edit wizards for existing Modbus modules and master generators, and returns the
 * edited element, or null when the wizard is not confirmed. Every method runs the same sequence.
 * It shows a wait cursor and registers dialog handlers, builds a Wizard3 and a WizardController
 * around an AddMasterGeneratorViewModel in Edit modality, adds step pages keyed by a model code
 * string, shows the dialog, reads the result and unregisters the handlers. The controller is kept
 * in the shared static _currentWizardController, so each call replaces the previous one. The
 * TCP/IP master variant also loads its connection settings from ModbusTcpIpConnectionManager into
 * a step view model, then either commits those settings or reverts them when the wizard closes.
 */
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddModule.MasterGenerator;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;

namespace FENTATIA.UI.Wizards
{
    public static partial class WizardHelper
    {
        #region Module RTU

        /// <summary>
        /// Edits a serial slave module on port 1. The view model's Module is returned as the wizard
        /// left it; this method does not pass it through CurrInstallation.Update, unlike the master
        /// generator methods further down.
        /// </summary>
        private static Model.Interfaces.IModule EditModuleModbusRTUCom1Slave(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
			// The wait cursor covers only the wizard construction. It is cleared just before
			// ShowDialog so the pointer is normal while the modal wizard is open.
			Mouse.OverrideCursor = Cursors.Wait;
			// Handlers registered on the shared DialogInvoker stay active while the wizard is
			// shown. They are unregistered after the dialog closes, so every path through the
			// method must reach the matching UnregisterInvokerHandlers call.
			RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // The first argument is a WPF pack URI for the header image. The RTU and slave edits
            // reuse the generic module image.
            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/module.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.Serial.Slave.Port1;
            // Edit modality hands the existing module to the view model rather than a new one.
            // Storing the controller in the static field makes it the one whose WzModel is read
            // after ShowDialog.
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            // Page order in this list is the order in which the wizard presents the steps.
            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();

            // The code string passed to the name step is the only difference between the COM1 and
            // COM2 slave edits apart from the subtitle.
            wizardPageDefintions.Add(new Step1_NameAndMode("RS485COM1SLAVE"));
            // The location step receives the module being edited, so it can show where the module
            // currently sits.
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            // Stays null unless the dialog returns true, which makes null the cancel result seen
            // by callers.
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            // ShowDialog returns a nullable bool. Only true counts as confirmation; false and null
            // both skip reading the result.
            if (_currentWizardController.ShowDialog() == true)
            {
                // The cast relies on WzModel being the AddMasterGeneratorViewModel passed to the
                // controller constructor above.
                addedModule = ((AddMasterGeneratorViewModel)_currentWizardController.WzModel).Module;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        /// <summary>
        /// Same flow as the port 1 slave edit. Only the subtitle key and the code "RS485COM2SLAVE"
        /// differ.
        /// </summary>
        private static Model.Interfaces.IModule EditModuleModbusRTUCom2Slave(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/module.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.Serial.Slave.Port2;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();

            wizardPageDefintions.Add(new Step1_NameAndMode("RS485COM2SLAVE"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                addedModule = ((AddMasterGeneratorViewModel)_currentWizardController.WzModel).Module;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        /// <summary>
        /// Same flow as the serial slave edits, but with the master subtitle for port 2 and the
        /// code "RS485COM2MASTER".
        /// </summary>
        private static Model.Interfaces.IModule EditModuleModbusRTUCom2Master(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/module.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.Serial.Master.Port2;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();

            wizardPageDefintions.Add(new Step1_NameAndMode("RS485COM2MASTER"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                addedModule = ((AddMasterGeneratorViewModel)_currentWizardController.WzModel).Module;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

		#endregion Module RTU

		#region Module TCPIP

		/// <summary>
		/// Edits a TCP/IP master. Unlike the other module edits, it also manages the module's
		/// ModbusTcpIpConnection. The connection values are copied into a step view model, the
		/// module is saved through CurrInstallation.Update on confirmation, and the connection edit
		/// is then closed with either REPLACE_SNAPSHOT or REVERT.
		/// </summary>
		private static Model.Interfaces.IModule EditModuleModbusTCPIPMaster(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Uses the TCP-specific image instead of the generic module image.
            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcp-80x80.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.TcpIp.Master;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            // This view model carries the connection settings through the wizard. The same
            // instance is read back after the dialog closes.
            var currViewModel = new MasterGeneratorTCPIPMasterViewModel();
            // The manager is a singleton, so the connection fetched here is the one later handed
            // back in StopEditRequest.
            var connectionManager = ModbusTcpIpConnectionManager.Instance;
            // The connection is found by the module's UId through a token request. The response is
            // cast to GetConnectionByInstallationUIdResponse to read its ModbusTcpIpConnection.
            var modbusTcpIpConnection = (connectionManager.ProcessToken(TokenFactory.GetConnectionByInstallationUIdRequest(iModuleSubMaster.UId)) as GetConnectionByInstallationUIdResponse).ModbusTcpIpConnection;
            // Every connection setting is copied into the step view model, so the wizard page
            // starts from the stored values.
            currViewModel.ConnectionUId = modbusTcpIpConnection.ConnectionUId;

            currViewModel.InstallationUId = modbusTcpIpConnection.InstallationUId;
            currViewModel.IpAddress = modbusTcpIpConnection.IpAddress;
            currViewModel.IpPort = modbusTcpIpConnection.IpPort;
            // The name comes from the module rather than the connection. After confirmation, the
            // connection name is set from the updated module.
            currViewModel.Name = iModuleSubMaster.Name;
            currViewModel.RequestInterval = modbusTcpIpConnection.RequestInterval;
            currViewModel.ResponseTimeout = modbusTcpIpConnection.ResponseTimeout;
            currViewModel.ReadOneWordRemap = modbusTcpIpConnection.ReadOneWordRemap;
            currViewModel.ReadTwoWordRemap = modbusTcpIpConnection.ReadTwoWordRemap;
            currViewModel.ReadFourWordRemap = modbusTcpIpConnection.ReadFourWordRemap;
            currViewModel.WriteOneWordRemap = modbusTcpIpConnection.WriteOneWordRemap;
            currViewModel.WriteTwoWordRemap = modbusTcpIpConnection.WriteTwoWordRemap;
            currViewModel.WriteFourWordRemap = modbusTcpIpConnection.WriteFourWordRemap;
            // The connection's ResponseWordOrder feeds SelectedWordOrder; the write-back below
            // maps it the other way.
            currViewModel.SelectedWordOrder = modbusTcpIpConnection.ResponseWordOrder;

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            // Passing currViewModel lets the name step edit the connection fields directly. The
            // other edits construct this step with the code only.
            wizardPageDefintions.Add(new Step1_NameAndMode("TCPIPMASTER", currViewModel));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            // Records whether the wizard was confirmed, so the connection is either committed or
            // reverted after the dialog logic.
            var end = false;
            if (_currentWizardController.ShowDialog() == true)
            {
                var currViewModelEnd = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;
                // The updated element returned by CurrInstallation.Update is cast to the TCP/IP
                // master interface. It is stored in the base-typed variable that is returned.
                addedModule= CurrInstallation.Update(currViewModelEnd.Module, currViewModelEnd.AdditionaInfo) as Model.Interfaces.IModuleSubMasterTcpIpMaster;
                end = true;
            }

            if (end)
            {
                // The values edited in the wizard are written back field by field, mirroring the
                // copy made before the dialog opened.
                modbusTcpIpConnection.InstallationUId = currViewModel.InstallationUId;
                modbusTcpIpConnection.IpAddress = currViewModel.IpAddress;
                modbusTcpIpConnection.IpPort = currViewModel.IpPort;
                // The connection name follows the name of the updated module, not a field of the
                // step view model.
                modbusTcpIpConnection.Name = addedModule.Name;
                modbusTcpIpConnection.RequestInterval = currViewModel.RequestInterval;
                modbusTcpIpConnection.ResponseTimeout = currViewModel.ResponseTimeout;
                modbusTcpIpConnection.ReadOneWordRemap = currViewModel.ReadOneWordRemap;
                modbusTcpIpConnection.ReadTwoWordRemap = currViewModel.ReadTwoWordRemap;
                modbusTcpIpConnection.ReadFourWordRemap = currViewModel.ReadFourWordRemap;
                modbusTcpIpConnection.WriteOneWordRemap = currViewModel.WriteOneWordRemap;
                modbusTcpIpConnection.WriteTwoWordRemap = currViewModel.WriteTwoWordRemap;
                modbusTcpIpConnection.WriteFourWordRemap = currViewModel.WriteFourWordRemap;
                modbusTcpIpConnection.ResponseWordOrder = currViewModel.SelectedWordOrder;
                // REPLACE_SNAPSHOT ends the connection edit, keeping the values just written.
                connectionManager.ProcessToken(TokenFactory.StopEditRequest(modbusTcpIpConnection, Model.Management.Modbus.Master.Connections.Tokens.Request.StopEditRequest.StopStrategies.REPLACE_SNAPSHOT));
            }
            else
            {
                // On cancel the edit ends with REVERT, and anything typed into the step view model
                // is never written to the connection.
                connectionManager.ProcessToken(TokenFactory.StopEditRequest(modbusTcpIpConnection, Model.Management.Modbus.Master.Connections.Tokens.Request.StopEditRequest.StopStrategies.REVERT));
            }

            // Handlers are unregistered only after the connection edit has been closed on either
            // branch.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;

        }

		/// <summary>
		/// The DCT master edit takes none of the connection steps of the plain TCP/IP master. It
		/// returns the view model's Module without calling CurrInstallation.Update.
		/// </summary>
		private static Model.Interfaces.IModule EditModuleModbusTCPIPMasterDCT(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergeneratortcp-80x80.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.TcpIp.MasterDct;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();

            // The code "TCPIPMASTERDCT" tells the name step which variant it is editing.
            wizardPageDefintions.Add(new Step1_NameAndMode("TCPIPMASTERDCT"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                addedModule = ((AddMasterGeneratorViewModel)_currentWizardController.WzModel).Module;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        /// <summary>
        /// TCP/IP slave edit, using the same two-page flow as the serial slave edits, with the
        /// generic module image.
        /// </summary>
        private static Model.Interfaces.IModule EditModuleModbusTCPIPSlave(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/module.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.Module.EditModule.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.Module.ModuleTypes.Modbus.TcpIp.Slave;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();

            wizardPageDefintions.Add(new Step1_NameAndMode("TCPIPSLAVE"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                addedModule = ((AddMasterGeneratorViewModel)_currentWizardController.WzModel).Module;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }
        #endregion Module TCPIP

        #region MasterGenerator RS485

        /// <summary>
        /// Edits an RS485 master generator. A diagnostics page is shown between the name and
        /// location steps, and the result is saved through CurrInstallation.Update.
        /// </summary>
        private static Model.Interfaces.IModuleSubMasterBase EditSubMaster(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            // Master generator edits use their own image and title and subtitle keys instead of
            // the module edit keys.
            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false);
			wizard.WizardTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle;
			wizard.WizardSubTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

			IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            
            // The pages run name, diagnostics, then location. The code "SH2MCG24" selects the
            // generator model for the name step.
            wizardPageDefintions.Add(new Step1_NameAndMode("SH2MCG24"));
            wizardPageDefintions.Add(new Step3_Diagnostics());
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
			if (_currentWizardController.ShowDialog() == true)
			{
				// The module is saved together with the view model's AdditionaInfo. The `as` cast
				// turns a result of any other type into null.
				var currViewModel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;

				// Update
				addedModule = CurrInstallation.Update(currViewModel.Module, currViewModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

			}

			// Runs whether the wizard was confirmed or cancelled.
			UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
		}

        /// <summary>
        /// Car park variant of the RS485 generator edit. It uses the same pages and Update call,
        /// and only the code "SBP2MCG324" differs.
        /// </summary>
        private static Model.Interfaces.IModuleSubMasterBase EditSubMasterCarPark(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            // This code is the only value that sets this method apart from EditSubMaster.
            wizardPageDefintions.Add(new Step1_NameAndMode("SBP2MCG324"));
            wizardPageDefintions.Add(new Step3_Diagnostics());
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var currViewModel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;

                // Update
                addedModule = CurrInstallation.Update(currViewModel.Module, currViewModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

            }

            // Keeps the handler registration balanced before returning.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        #endregion MasterGenerator RS485

        #region MasterGenerator Wireless

        /// <summary>
        /// Wireless generator edit. A routing tree page takes the place of the diagnostics page.
        /// </summary>
        private static Model.Interfaces.IModuleSubMasterBase EditSubMasterWireless(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            // The name step and the routing tree step both receive the same code, so the two pages
            // work on the same model.
            wizardPageDefintions.Add(new Step1_NameAndMode("SH2WBU230"));
            wizardPageDefintions.Add(new Step2_RoutingTree("SH2WBU230"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // The result is saved the same way as in the RS485 edits, through
                // CurrInstallation.Update with AdditionaInfo.
                var currViewModel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;

                // Update
                addedModule = CurrInstallation.Update(currViewModel.Module, currViewModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

            }

            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        #endregion MasterGenerator Wireless

        #region MasterGenerator Wireless V2

        /// <summary>
        /// Second wireless generator edit. It has the same pages as EditSubMasterWireless, keyed by
        /// "SH2WBU230N".
        /// </summary>
        private static Model.Interfaces.IModuleSubMasterBase EditSubMasterWirelessV2(Model.Interfaces.IModuleSubMasterBase iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            // The code passed here must match the one given to the routing tree step on the next
            // line.
            wizardPageDefintions.Add(new Step1_NameAndMode("SH2WBU230N"));
            wizardPageDefintions.Add(new Step2_RoutingTree("SH2WBU230N"));
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));

            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                var currViewModel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;

                // Update
                addedModule = CurrInstallation.Update(currViewModel.Module, currViewModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

            }

            // Unregistered after the update so the invoker handlers outlive any dialogs that the
            // Update call raises.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        #endregion MasterGenerator Wireless V2

        #region MasterGenerator LoRa

        /// <summary>
        /// LoRa generator edit. The parameter is typed as IModuleSubMasterLoRa and the return type
        /// is IElement. The updated element is still cast to IModuleSubMasterBase, so an Update
        /// result of any other type comes back as null.
        /// </summary>
        private static Model.Interfaces.IElement EditModuleSubMasterGeneratorLoRa(Model.Interfaces.IModuleSubMasterLoRa iModuleSubMaster)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            RegisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            var wizard = new Wizard3("pack://application:,,,/UWP.UI;component/Resources/mastergenerator.png", true, false);
            wizard.WizardTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardTitle;
            wizard.WizardSubTitle = Localization.Keys.Wizards.MasterGenerator.EditMasterGenerator.WizardSubtitle;
            _currentWizardController = new WizardController(wizard, new AddMasterGeneratorViewModel(iModuleSubMaster, Model.Common.Modalities.Edit));

            IList<WizardStepPage> wizardPageDefintions = new List<WizardStepPage>();
            // The code "UWPMM1UL1X" selects the LoRa model. The diagnostics page follows, as in
            // the RS485 edits.
            wizardPageDefintions.Add(new Step1_NameAndMode("UWPMM1UL1X"));
            wizardPageDefintions.Add(new Step3_Diagnostics());
            wizardPageDefintions.Add(new CurrentLocationWizardStep(iModuleSubMaster));


            // Page setup must come after all steps are added, because the list is passed to the
            // controller only once.
            _currentWizardController.SetupPages(wizardPageDefintions);
            Model.Interfaces.IModuleSubMasterBase addedModule = null;

            Mouse.OverrideCursor = null;
            if (_currentWizardController.ShowDialog() == true)
            {
                // WzModel is read only after a confirmed dialog, when the view model holds the
                // edited values.
                var currViewModel = (AddMasterGeneratorViewModel)_currentWizardController.WzModel;

                // Update
                addedModule = CurrInstallation.Update(currViewModel.Module, currViewModel.AdditionaInfo) as Model.Interfaces.IModuleSubMasterBase;

            }

            // This is the last step before returning. The result is null when the dialog was not
            // confirmed or the Update cast failed.
            UnregisterInvokerHandlers(ConfigurationModel.Dialog.DialogInvoker);

            return addedModule;
        }

        #endregion MasterGenerator LoRa
    }
}
