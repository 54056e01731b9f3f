/*
 * Edits communication settings for a template project: Modbus TCP/IP, Modbus RTU on COM1, and
 * modem options. The constructor gives the page its own view model, sets the step name and
 * localizes every label once. Showing the step binds the main grid to the wizard's view model. It
 * also hides the RTU tab and the modem controls for a Display tool that is not in debug mode.
 * Hiding the step removes the grid binding.
 */
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using CommonReference = FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step50_ComunicationSettings.xaml
    /// </summary>
    public partial class Step50_ComunicationSettings : WizardStepPage
    {
        public Step50_ComunicationSettings()
            : base()
        {
            InitializeComponent();

            // Each page instance creates its own page view model, which the PageViewModel property
            // returns.
            IPageViewModel = new BaseWizardPageViewModel();
            // Temporary name; LocalizeComponent replaces it with the localized key a few lines
            // later.
            UIStepName = new BaseStringKey("Comunication Settings");

            LocalizeComponent();
        }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        private TemplateProjectSettingsViewModel WizardViewModel
        {
            // The hard cast throws InvalidCastException if the wizard uses a different view model
            // type.
            get { return (TemplateProjectSettingsViewModel)IWizardViewModel; }
        }

        #region WizardMethods

        protected override void OnBeforeShow()
        {
            // Only the grid is bound, so controls outside it keep their own contexts.
            grdMain.DataContext = WizardViewModel;

            // One chained assignment gives every listed control the same value. A Display tool
            // with debug off is collapsed. A Display tool with debug on, or any other tool type,
            // is visible.
            tipage2.Visibility = lblModemType.Visibility = cbModemType.Visibility =
            lblModemPeriodicReset.Visibility = cbModemPeriodicReset.Visibility = ynModemPingReset.Visibility =
            lblModemPingResetHost.Visibility = lblPPPModemAPN.Visibility = tePPPModemAPN.Visibility =
            ynModem4G.Visibility = lblPPPModemUsername.Visibility = tePPPModemUsername.Visibility =
            lblPPPModemPassword.Visibility = tePPPModemPassword.Visibility = lblModemActivation.Visibility =
            cbModemActivationType.Visibility = 

            (WizardViewModel.CurrInstallation.CurrentToolVersion.ToolType
            == ObjectModel.CommonReference.ToolVersionType.Display
            && !WizardViewModel.CurrInstallation.IsDebugMode) ?
            Visibility.Collapsed : Visibility.Visible;
        }

        protected override void OnBeforeHide()
        {
            // Clears the grid binding that OnBeforeShow set.
            grdMain.DataContext = null;
        }

        #endregion

        #region Localization
        private void LocalizeComponent()
        {
            // The localized key overwrites the name set in the constructor.
            UIStepName = UILabels.ComunicationSettings.ToLocalizationKey();

            lblModemType.Content = UILabels.ModemType.Localize();
            lblModbusId.Content = UILabels.ModbusID.Localize();
            lblTCPPort.Content = UILabels.TCPPort.Localize();
            lblModemActivation.Content = UILabels.ModemDataActivation.Localize();
            lblPPPModemUsername.Content = UILabels.PPPModemUsername.Localize();
            lblPPPModemPassword.Content = UILabels.PPPModemPassword.Localize();

            ynIsModbusTCPIPenabled.YesCaption = UILabels.EnableModbusTCPIP.Localize();
            // The TCP/IP and RTU word-order options share one caption, and the tab headers tell
            // them apart.
            ynIsDataModbusInvertedEnabled.YesCaption = UILabels.EnableMSWordLSWordModality.Localize();

            lblModemPeriodicReset.Content = UILabels.ModemPeriodicRest.Localize();
            ynModemPingReset.YesCaption = UILabels.ModemPingReset.Localize();
            lblModemPingResetHost.Content = UILabels.ModemPingResetHost.Localize();

            tipage1.Header = UILabels.ModbusTCPIPSlave.Localize();
            // This tab's header names the RTU COM1 slave, and OnBeforeShow can collapse this tab.
            tipage2.Header = UILabels.ModbusRTUCom1Slave.Localize();

            ynIsModbusRTUenabled.YesCaption = UILabels.EnableModbusRTU.Localize();
            ynIsDataModbusRTUInvertedEnabled.YesCaption = UILabels.EnableMSWordLSWordModality.Localize();
            lblBaudRate.Content = UILabels.BaudRate.Localize();
            lblParity.Content = UILabels.Parity.Localize();
            lblStopBit.Content = UILabels.StopBit.Localize();

            // Captions for the options that enable Modbus by default on newly added modules and
            // functions.
            ynIsModuleDefaultEnabledInModbus.YesCaption = UILabels.EnableModbusOnModuleWhenAdded.Localize();
            ynIsFunctionDefaultEnabledInModbus.YesCaption = UILabels.EnableModbusOnFunctionWhenAdded.Localize();
        }
        #endregion
    }
}
