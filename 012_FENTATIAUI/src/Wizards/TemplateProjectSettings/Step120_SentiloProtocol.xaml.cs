/*
 * Wizard page for the Sentilo protocol switch: while shown, both grids bind to the shared
 * template-project view model, and hiding the page clears those bindings.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.IO;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    public partial class Step120_SentiloProtocol : WizardStepPage
    {
        #region Class Initialization 

        public Step120_SentiloProtocol()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder name; LocalizeComponent replaces it with the localized key right after.
            UIStepName = new BaseStringKey("Sentilo protocol", null);
            LocalizeComponent();
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        /// <summary>
        /// The cast throws InvalidCastException if the wizard's view model is of another type; it
        /// is evaluated on each OnBeforeShow.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)this.IWizardViewModel;

        #endregion

        #region Public Methods
        protected override void OnBeforeShow()
        {
            this.grdContent.DataContext = WizardViewModel;
            this.grdMain.DataContext = WizardViewModel;

        }

        /// <summary>
        /// Clearing DataContext detaches both grids, so the view model is not edited through this
        /// page while it is hidden.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.grdContent.DataContext = null;
            this.grdMain.DataContext = null;
        }

        #endregion

        #region Localization

        private void LocalizeComponent()
        {
            UIStepName = Localization.Keys.Wizards.SystemSettings.Pages.SentiloProtocolPage.PageName;

            this.ynSentiloProtocolEnabled.YesCaption = (string)Localization.Keys.Wizards.SystemSettings.Pages.SentiloProtocolPage.SettingsTab.EnableProtocol;
        }
        
        #endregion
    }
}
