/*
 * Binds the communication-settings wizard page to the shared project-settings view model and shows
 * or hides the modem controls on each display. Each time the page is shown, OnBeforeShow binds
 * grdMain to the wizard view model and chooses the visibility of the modem and PPP controls and of
 * tipage2 from the installation's tool type and debug mode. OnBeforeHide removes the binding
 * again, so the view model is attached only while the page is visible. All captions are set once,
 * in the constructor, through LocalizeComponent.
 */
namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    using FENTATIA.Events;
    using FENTATIA.Localization;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Model;
    using FENTATIA.ObjectModel;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Core.Wizards;
    using FENTATIA.UI.Extensions;
    using System.Windows;
    using System.Windows.Controls;
    using Window = System.Windows.Window;
    using PrintDialog = System.Windows.Controls.PrintDialog;
    using PopupMenu = System.Windows.Controls.Primitives.Popup;
    using DevExpress.Xpf;
    using Color = System.Windows.Media.Color;
    using DevExpress.XtraReports.UI;
    using System.Drawing.Printing;
    using Orientation = System.Windows.Controls.Orientation;
    using DevExpress.Xpf.Gauges;
    using System.Windows.Interop;
    using DevExpress.Utils;
    using Markdig;
    using System.ComponentModel.DataAnnotations.Schema;
    using Keys = System.Windows.Input.Key;
    using FENTATIA.UI.Controls;
    using DevExpress.Xpf.Grid;
    using System.Windows.Markup;
    using CommonReference = FENTATIA.ObjectModel.CommonReference;


    /// <summary>
    /// Interaction logic for Step50_ComunicationSettings.xaml
    /// </summary>
    public partial class Step50_ComunicationSettings: WizardStepPage
    {
        /// <summary>
        /// Sets UIStepName to a base key and then calls LocalizeComponent, which replaces it with
        /// the localized key, so the later assignment is the one that remains.
        /// </summary>
        public Step50_ComunicationSettings()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = "Comunication Settings".ToBaseKey();
            #region Localization
            LocalizeComponent();
            #endregion Localization
        }
        /// <summary>
        /// Returns the BaseWizardPageViewModel that the constructor stored in IPageViewModel.
        /// </summary>
        BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// The cast throws InvalidCastException if the wizard supplies any other view model type.
        /// If IWizardViewModel is null, the cast yields null and OnBeforeShow then fails when it
        /// reads CurrInstallation.
        /// </summary>
        CurrentProjectSettingsViewModel WizardViewModel => (CurrentProjectSettingsViewModel)IWizardViewModel;


        protected override void OnBeforeShow()
        {
            grdMain.DataContext = WizardViewModel;
            // The controls are hidden only when both conditions hold. For example, a Tool3
            // installation in debug mode still shows them, and so does any other tool type.
            if (WizardViewModel.CurrInstallation.CurrentToolVersion.ToolType == CommonReference.ToolVersionType.Tool3
                && !WizardViewModel.CurrInstallation.IsDebugMode)
            {
                tipage2.Visibility = lblModemActivation.Visibility = cbModemActivationType.Visibility = lblModemType.Visibility = cbModemType.Visibility
                    = lblModemPeriodicReset.Visibility = cbModemPeriodicReset.Visibility = ynModemPingReset.Visibility = lblModemPingResetHost.Visibility
                    = lblPPPModemAPN.Visibility = tePPPModemAPN.Visibility = ynModem4G.Visibility = lblPPPModemUsername.Visibility
                    = tePPPModemUsername.Visibility = lblPPPModemPassword.Visibility = tePPPModemPassword.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Both branches assign the same set of controls, so visibility is worked out again
                // on every show rather than left over from an earlier one. A control added to one
                // list must also be added to the other.
                tipage2.Visibility = lblModemActivation.Visibility = cbModemActivationType.Visibility = lblModemType.Visibility = cbModemType.Visibility
                    = lblModemPeriodicReset.Visibility = cbModemPeriodicReset.Visibility = ynModemPingReset.Visibility = lblModemPingResetHost.Visibility
                    = lblPPPModemAPN.Visibility = tePPPModemAPN.Visibility = ynModem4G.Visibility = lblPPPModemUsername.Visibility
                    = tePPPModemUsername.Visibility = lblPPPModemPassword.Visibility = tePPPModemPassword.Visibility = Visibility.Visible;
            }

        }
        protected override void OnBeforeHide()
        {
            // Clearing the binding detaches the view model while the page is hidden, and
            // OnBeforeShow binds it again next time.
            grdMain.DataContext = null;
        }

        #region Localization
        void LocalizeComponent()
        {
            // The localized key replaces the base key that the constructor set just before.
            UIStepName = UILabels.ComunicationSettings.ToLocalizationKey();
           
            lblModemType.Content = UILabels.ModemType.Localize();
            lblTCPPort.Content = UILabels.TCPPort.Localize();
            lblModemActivation.Content = UILabels.ModemDataActivation.Localize();
            lblPPPModemUsername.Content = UILabels.PPPModemUsername.Localize();
            lblPPPModemPassword.Content = UILabels.PPPModemPassword.Localize();
            ynIsModbusTCPIPenabled.YesCaption = UILabels.EnableModbusTCPIP.Localize();
            ynIsDataModbusInvertedEnabled.YesCaption = UILabels.EnableMSWordLSWordModality.Localize();
            tipage1.Header = UILabels.ModbusTCPIPSlave.Localize();
            tipage2.Header = UILabels.ModbusRTUCom1Slave.Localize();
            lblModemPeriodicReset.Content = UILabels.ModemPeriodicRest.Localize();
            ynModemPingReset.YesCaption = UILabels.ModemPingReset.Localize();
            lblModemPingResetHost.Content = UILabels.ModemPingResetHost.Localize();
            ynIsModbusRTUenabled.YesCaption = UILabels.EnableModbusRTU.Localize();
            // Both inverted-word toggles use the same caption key, so they show identical text on
            // their two tab pages.
            ynIsDataModbusRTUInvertedEnabled.YesCaption = UILabels.EnableMSWordLSWordModality.Localize();
            lblBaudRate.Content = UILabels.BaudRate.Localize();
            lblParity.Content = UILabels.Parity.Localize();
            lblStopBit.Content = UILabels.StopBit.Localize();
            ynIsModuleDefaultEnabledInModbus.YesCaption = UILabels.EnableModbusOnModuleWhenAdded.Localize();
            ynIsFunctionDefaultEnabledInModbus.YesCaption = UILabels.EnableModbusOnFunctionWhenAdded.Localize();
        }

      
        
        #endregion Localization
    }
}
