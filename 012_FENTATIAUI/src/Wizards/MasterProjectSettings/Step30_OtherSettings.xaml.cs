/*
 * Wizard page for the advanced settings of the master project wizard, whose grdContent controls
 * bind straight to the shared MasterProjectSettingsViewModel. The binding exists only while the
 * page is visible: it is attached in OnBeforeShow and removed in OnBeforeHide. The constructor
 * only sets the step label and the language label text.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Wizards.MasterProjectSettings
{
    /// <summary>
    /// Interaction logic for Step30_OtherSettings.xaml
    /// </summary>
    public partial class Step30_OtherSettings : WizardStepPage
    {
        #region INIT
        public Step30_OtherSettings()
        {
            this.InitializeComponent();

            this.IPageViewModel = new BaseWizardPageViewModel();

            this.UIStepName = new BaseStringKey("Advanced settings", null);

            this.LocalizeComponent();
        }
        #endregion INIT

        private BaseWizardPageViewModel PageViewModel
        {
            get
            {
                return this.IPageViewModel;
            }
        }

        private MasterProjectSettingsViewModel WizardViewModel
        {
            get
            {
                return (MasterProjectSettingsViewModel)this.IWizardViewModel;
            }
        }


        #region EVENT METHODS

        protected override void OnBeforeShow()
        {
            // Binding the grid to the wizard view model lets its controls read and write that
            // model directly, so this page needs no separate save step.
            this.grdContent.DataContext = this.WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            this.grdContent.DataContext = null;
        }

        #endregion  EVENT METHODS

        private void LocalizeComponent()
        {
            this.UIStepName = UILabels.AdvancedSettings.ToLocalizationKey();

            this.lblSystemLanguage.Content = UILabels.SelectedLanguage.Localize();

        }

    }
}
