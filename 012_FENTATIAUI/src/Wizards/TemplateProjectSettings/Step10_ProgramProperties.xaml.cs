/*
 * Code-behind for a wizard step page that edits program properties, including outgoing mail server
 * settings and FTP file-name ordering options. The constructor builds the controls, gives the page
 * its own base page view model and applies localized captions. The show and hide overrides attach
 * the wizard's shared settings view model to the main grid and detach it again, so the grid's
 * bindings read and write that shared model only while the page is active.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step10_ProgramProperties.xaml
    /// </summary>
    public partial class Step10_ProgramProperties : WizardStepPage
    {
        public Step10_ProgramProperties()
        {
            // Must run before LocalizeComponent, because the named controls it fills in are
            // created here and are null until then.
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // Provisional step name; LocalizeComponent below overwrites it with the localized
            // Properties key.
            UIStepName = new BaseStringKey("Properties");

            LocalizeComponent();
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// Explicit cast: throws InvalidCastException if the wizard was given a view model of
        /// another type.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel) IWizardViewModel;

        protected override void OnBeforeShow()
        {
            grdMainProjectSettings.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            grdMainProjectSettings.DataContext = null;
        }

        private void LocalizeComponent()
        {
            UIStepName = UILabels.Properties.ToLocalizationKey();
            lblProjectDescription.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.ProjectDescription;
            txtProjectDescription.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.ProjectName;

            groupBoxConfigurationOutgoinMailServer.Header = UILabels.ConfigurationOutgoinMailServer.Localize();
            lblSenderAddress.Content = UILabels.SenderAddress.Localize();
            lblSenderName.Content = UILabels.SenderName.Localize();
            lblServerSMTP.Content = UILabels.ServerSMTP.Localize();
            lblUsernameServerSMTP.Content = UILabels.UsernameServerSMTP.Localize();
            lblPasswordServerSMTP.Content = UILabels.PasswordServerSMTP.Localize();
            lblMailSubject.Content = UILabels.Subject.Localize();

            chkSmtpEnableSSL.YesCaption = UILabels.SmtpEnableSSL.Localize();

            ynIsFTPDeviceNameFirst.YesCaption = UILabels.DeviceNameFirst.Localize();
            ynIsFTPTimeStampFirst.YesCaption = UILabels.TimeStampFirst.Localize();
        }

        private void ckBoxUpdateControllerDataInternet_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void ckBoxUpdateControllerDataInternet_Unchecked(object sender, RoutedEventArgs e)
        {
        }
    }
}
