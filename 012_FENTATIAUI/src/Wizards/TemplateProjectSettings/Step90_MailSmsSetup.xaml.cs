/*
 * Wizard page for outgoing mail server settings, tied to the TemplateProjectSettingsViewModel
 * through the grid's DataContext. The DataContext is set to the wizard view model just before the
 * page is shown and cleared just before it is hidden, and this code copies no field values itself.
 * At construction the page localizes its captions and picks its step title from the installed tool
 * type.
 */
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step90_MailSmsSetup.xaml
    /// </summary>
    public partial class Step90_MailSmsSetup : WizardStepPage
    {
        /// <summary>
        /// The placeholder step name is replaced by the localized title chosen in
        /// LocalizeComponent.
        /// </summary>
        public Step90_MailSmsSetup()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = new BaseStringKey("Mail Sms Setup");
            LocalizeComponent();
        }

        #region Private Properties

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        private TemplateProjectSettingsViewModel WizardViewModel
        {
            get { return (TemplateProjectSettingsViewModel)IWizardViewModel; }
        }
        #endregion

        protected override void OnBeforeShow()
        {
            grdMainProjectSettings.DataContext = WizardViewModel;
        }

        /// <summary>
        /// Dropping the DataContext detaches the grid from the view model while other steps are
        /// shown.
        /// </summary>
        protected override void OnBeforeHide()
        {
            grdMainProjectSettings.DataContext = null;          
        }

        #region Localization

        /// <summary>
        /// Only SedecEWIS gets the mail-only title. The four listed tool types and any other type
        /// get the combined mail and SMS title. The remaining captions are localized the same way
        /// for every tool type.
        /// </summary>
        private void LocalizeComponent()
        {
            switch (Installation.CurrentToolVersion.ToolType)
            {
                case ToolVersionType.BitNetMPR: 
                case ToolVersionType.BitNetGbusGSM: 
                case ToolVersionType.Mvs95GSM:
                case ToolVersionType.BitNetMVS95:
                    UIStepName = UILabels.MailSmsSetup.ToLocalizationKey();
                    break;
                case ToolVersionType.SedecEWIS:
                    UIStepName = UILabels.MailSetup.ToLocalizationKey();
                    break;
                default:
                    UIStepName = UILabels.MailSmsSetup.ToLocalizationKey();
                    break;
            }

            groupBoxConfigurationOutgoinMailServer.Header = UILabels.ConfigurationOutgoinMailServer.Localize();
            lblSenderAddress.Content = UILabels.SenderAddress.Localize();
            lblSenderName.Content = UILabels.SenderName.Localize();
            lblServerSMTP.Content = UILabels.ServerSMTP.Localize();
            lblUsernameServerSMTP.Content = UILabels.UsernameServerSMTP.Localize();
            lblPasswordServerSMTP.Content = UILabels.PasswordServerSMTP.Localize();
            lblMailSubject.Content = UILabels.Subject.Localize();
            chkSmtpEnableSSL.YesCaption = UILabels.SmtpEnableSSL.Localize();
        }
        #endregion
    }
}
