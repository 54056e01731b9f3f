/*
 * Wizard page that collects the customer and installer details for the current project. The
 * constructor builds the XAML controls, gives the page its own BaseWizardPageViewModel and assigns
 * the title, the help text and all field captions in LocalizeComponent. The grid holding the
 * fields is bound to the shared CurrentProjectSettingsViewModel in OnBeforeShow. OnBeforeHide
 * unbinds it, so the fields edit the wizard's data only while this step is displayed.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using static FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    /// Interaction logic for Step20_InstallerInformation.xaml
    /// </summary>
    public partial class Step20_InstallerInformation : WizardStepPage
    {
        #region Constructor

        public Step20_InstallerInformation()
        {
            // The named text boxes and labels exist only after this call, so LocalizeComponent has
            // to follow it.
            this.InitializeComponent();
            this.IPageViewModel = new BaseWizardPageViewModel();
            // Temporary step name; LocalizeComponent overwrites it with the installer page's
            // PageTitle key.
            this.UIStepName = new Localization.Keys.BaseStringKey("User Informations");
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

        private CurrentProjectSettingsViewModel WizardViewModel
        {
            get
            {
                // The cast fails with InvalidCastException if the wizard holds another view model
                // type; a null view model passes through as null.
                return (CurrentProjectSettingsViewModel)this.IWizardViewModel;
            }
        }

        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {
            // All customer fields bind against the wizard-wide view model, so their values are
            // shared with the other steps of this wizard.
            this.grdMainInstallerInfo.DataContext = this.WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            // Dropping the context while hidden stops this page's bindings from touching the
            // shared view model.
            this.grdMainInstallerInfo.DataContext = null;
        }

        #endregion

        #region Methods

        private void LocalizeComponent()
        {
            // Same project description keys as the Properties step, so both pages show the same
            // caption and hint.
            lblProjectDescription.Content = InstallerInfoPage.ProjectDescription;
            txtProjectDescription.TextBoxInfo = InstallerInfoPage.ProjectName;

            this.UIStepName = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.InstallerInfoPage.PageTitle;

            // Each of the ten customer text boxes receives a description key as its TextBoxInfo,
            // for example the name box gets Customer.Name_Description.
            this.txtCustomerName.TextBoxInfo = InstallerInfoPage.Customer.Name_Description;
            this.txtCustomerAddress.TextBoxInfo = InstallerInfoPage.Customer.Address_Description;
            this.txtCustomerPostalCode.TextBoxInfo = InstallerInfoPage.Customer.PostalCode_Description;
            this.txtCustomerCity.TextBoxInfo = InstallerInfoPage.Customer.City_Description;
            this.txtCustomerCountry.TextBoxInfo = InstallerInfoPage.Customer.Country_Description;
            this.txtCustomerPhone.TextBoxInfo = InstallerInfoPage.Customer.PhoneNumber_Description;
            this.txtCustomerMail.TextBoxInfo = InstallerInfoPage.Customer.Mail_Description;
            this.txtCustomerWebPage.TextBoxInfo = InstallerInfoPage.Customer.WebPage_Description;
            this.txtCustomerContactPerson.TextBoxInfo = InstallerInfoPage.Customer.ContactPerson_Description;
            this.txtCustomerOrderInfo.TextBoxInfo = InstallerInfoPage.Customer.OrderInformation_Description;
            // The page help text and the field labels below use the plain field keys, while the
            // text boxes above use the matching _Description keys.
            this.userInformation.Text = InstallerInfoPage.PageInfo;
            // The labels are assigned in a different order from the text boxes, but each label
            // takes the key of its own field, so the order has no effect.
            this.userName.Content = InstallerInfoPage.Customer.Name;
            this.userAddress.Content = InstallerInfoPage.Customer.Address;
            this.userPostal.Content = InstallerInfoPage.Customer.PostalCode;
            this.userCountry.Content = InstallerInfoPage.Customer.Country;
            this.userEmail.Content = InstallerInfoPage.Customer.Mail;
            this.userWebpage.Content = InstallerInfoPage.Customer.WebPage;
            this.userContactPerson.Content = InstallerInfoPage.Customer.ContactPerson;
            this.userOrderInfo.Content = InstallerInfoPage.Customer.OrderInformation;
            this.userCity.Content = InstallerInfoPage.Customer.City;
            this.userPhone.Content = InstallerInfoPage.Customer.PhoneNumber;
        }
        #endregion
    }
}
