/*
 * Wizard page for the current project's properties: the project description, outgoing SMTP mail
 * server settings and report options. The constructor builds the XAML controls, gives the page its
 * own BaseWizardPageViewModel and sets every caption through LocalizeComponent. The settings grid
 * is bound to the shared CurrentProjectSettingsViewModel only while the page is visible, from
 * OnBeforeShow until OnBeforeHide.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using DevExpress.Xpf.Core;
using static FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    /// Interaction logic for Step10_ProgramProperties.xaml
    /// </summary>
    public partial class Step10_ProgramProperties : WizardStepPage
    {
        #region Constructor

        public Step10_ProgramProperties()
        {
            // Must run before LocalizeComponent, because the named controls that get captions are
            // created here.
            this.InitializeComponent();
            this.IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder step name; LocalizeComponent replaces it with the localized Properties
            // key.
            this.UIStepName = new Localization.Keys.BaseStringKey("Properties");
            this.LocalizeComponent();
        }

        #endregion

        #region Private Properties

        private BaseWizardPageViewModel PageViewModel
        {
            get
            {
                return this.IPageViewModel;
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the wizard supplies a different view model type, and
        /// returns null if none is set yet.
        /// </summary>
        private CurrentProjectSettingsViewModel WizardViewModel
        {
            get
            {
                return (CurrentProjectSettingsViewModel)this.IWizardViewModel;
            }
        }

        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {
            // Binding on show lets this page read and write the same wizard-wide settings object
            // as the other steps.
            this.grdMainProjectSettings.DataContext = this.WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            // Clearing the context on hide detaches the bindings while another step is active.
            this.grdMainProjectSettings.DataContext = null;
        }

        #endregion

        #region Methods

        private void LocalizeComponent()
        {
            UIStepName = UILabels.Properties.ToLocalizationKey();
            // Both the description label and the text box hint reuse keys from the installer
            // information page, assigned directly rather than through Localize().
            lblProjectDescription.Content = InstallerInfoPage.ProjectDescription;
            txtProjectDescription.TextBoxInfo = InstallerInfoPage.ProjectName;

            // The remaining captions are resolved to strings now, so they reflect the language
            // active when the page is constructed.
            this.groupBoxConfigurationOutgoinMailServer.Header = UILabels.ConfigurationOutgoinMailServer.Localize();
            this.lblSenderAddress.Content = UILabels.SenderAddress.Localize();
            this.lblSenderName.Content = UILabels.SenderName.Localize();
            this.lblServerSMTP.Content = UILabels.ServerSMTP.Localize();
            this.lblUsernameServerSMTP.Content = UILabels.UsernameServerSMTP.Localize();
            this.lblPasswordServerSMTP.Content = UILabels.PasswordServerSMTP.Localize();
            this.lblMailSubject.Content = UILabels.Subject.Localize();
            this.chkSmtpEnableSSL.YesCaption = UILabels.SmtpEnableSSL.Localize();

            this.groupBoxReports.Header = UILabels.ReportsOptions.Localize();
            this.ynIsFTPDeviceNameFirst.YesCaption = UILabels.DeviceNameFirst.Localize();
            this.ynIsFTPTimeStampFirst.YesCaption = UILabels.TimeStampFirst.Localize();
        }
        #endregion
         
        private void ckBoxUpdateControllerDataInternet_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ckBoxUpdateControllerDataInternet_Unchecked(object sender, RoutedEventArgs e)
        {

        }
    }
}
