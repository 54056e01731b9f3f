/*
 * Shows a wizard page of HTTP and HTTPS settings, bound to the wizard's shared
 * TemplateProjectSettingsViewModel. Before the page is shown, it collapses the grdDct grid unless
 * the installation is in debug mode. It also collapses the HTTPS controls and the HTTP port label
 * and spinner unless the installation is in test mode. OnBeforeShow then sets the DataContext on
 * six elements, and OnBeforeHide clears it on the same six.
 */
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step130_HttpPort.xaml
    /// </summary>
    public partial class Step130_HttpPort : WizardStepPage
    {
        #region - Constructor -

        public Step130_HttpPort()
        {
            InitializeComponent();
            // The page's own view model is a plain BaseWizardPageViewModel; the controls bind to
            // the wizard view model instead.
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = new BaseStringKey(@"Http port settings");
        }

        #endregion

        #region - Properties -

        private static Installation CurrInstallation => Installation.GetInstance();
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        /// <summary>
        /// The cast runs on every read, so a wizard view model of any other type throws
        /// InvalidCastException.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)IWizardViewModel;

        #endregion

        #region - Methods -

        protected override void OnBeforeShow()
        {
            // Visibility is only ever collapsed here and never set back to Visible, so an element
            // hidden once stays hidden on later showings.
            if (!CurrInstallation.IsDebugMode)
            {
                grdDct.Visibility = Visibility.Collapsed;
            }

            if (!CurrInstallation.IsTestMode)
            {
                grdHttpsSettings.Visibility = Visibility.Collapsed;
                ynHttpsEnable.Visibility = Visibility.Collapsed;
                ynHttpsForwardingEnable.Visibility = Visibility.Collapsed;
                lblHttpPort.Visibility = Visibility.Collapsed;
                spinHttpPort.Visibility = Visibility.Collapsed;
            }

            // Binding happens after the visibility checks, so collapsed elements still get the
            // DataContext.
            grdHttpSettings.DataContext = WizardViewModel;
            grdHttpsSettings.DataContext = WizardViewModel;
            ynIsHttpEnable.DataContext = WizardViewModel;
            ynHttpsEnable.DataContext = WizardViewModel;
            ynHttpsForwardingEnable.DataContext = WizardViewModel;
            grdDct.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            // Clearing the DataContext detaches these elements from the wizard view model until
            // the next OnBeforeShow.
            grdHttpSettings.DataContext = null;
            grdHttpsSettings.DataContext = null;
            ynIsHttpEnable.DataContext = null;
            ynHttpsEnable.DataContext = null;
            ynHttpsForwardingEnable.DataContext = null;
            grdDct.DataContext = null;
        }

        #endregion
    }
}
