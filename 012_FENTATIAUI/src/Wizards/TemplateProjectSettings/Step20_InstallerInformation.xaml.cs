/*
 * Code-behind for a wizard step that collects installer and customer contact details such as name,
 * address, phone, mail, web page, contact person and order information. It follows the same
 * pattern as the program properties step. The constructor builds the controls, creates a base page
 * view model and applies localized texts, and the show and hide overrides bind and unbind the main
 * grid to the wizard's shared settings view model. The field values themselves travel through that
 * shared model, not through this class.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step20_InstallerInformation.xaml
    /// </summary>
    public partial class Step20_InstallerInformation : WizardStepPage
    {
        public Step20_InstallerInformation()
        {
            // Creates the named controls that LocalizeComponent assigns to, so it has to come
            // first.
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();

            // Placeholder title only; LocalizeComponent replaces it with the page title key before
            // the constructor returns.
            UIStepName = new BaseStringKey("System Informations");

            LocalizeComponent();
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// Throws InvalidCastException if the wizard's view model is not a
        /// TemplateProjectSettingsViewModel; a null view model passes through as null.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {
            // The customer text boxes inside the grid inherit this DataContext, so from here on
            // their bindings resolve against the wizard's view model.
            grdMainInstallerInfo.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            // Clearing the context detaches the grid's bindings while another step is shown; the
            // entered data stays in the shared view model and is picked up again when OnBeforeShow
            // reattaches it.
            grdMainInstallerInfo.DataContext = null;
        }

        private void LocalizeComponent()
        {
            lblProjectDescription.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.ProjectDescription;
            txtProjectDescription.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.ProjectName;

            UIStepName = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.PageTitle;

            // Each customer text box receives the descriptive variant of its key, while the
            // matching label further down receives the short key.
            txtCustomerName.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Name_Description;
            txtCustomerAddress.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Address_Description;
            txtCustomerPostalCode.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.PostalCode_Description;
            txtCustomerCity.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.City_Description;
            txtCustomerCountry.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Country_Description;
            txtCustomerPhone.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.PhoneNumber_Description;
            txtCustomerMail.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Mail_Description;
            txtCustomerWebPage.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.WebPage_Description;
            txtCustomerContactPerson.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.ContactPerson_Description;
            txtCustomerOrderInfo.TextBoxInfo = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.OrderInformation_Description;


            userInformation.Text = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.PageInfo;

            userName.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Name;
            userAddress.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Address;
            userPostal.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.PostalCode;
            userCountry.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Country;
            userEmail.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.Mail;
            userWebpage.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.WebPage;
            userContactPerson.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.ContactPerson;
            userOrderInfo.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.OrderInformation;
            userCity.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.City;
            userPhone.Content = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.Customer.PhoneNumber;
        }
    }
}
