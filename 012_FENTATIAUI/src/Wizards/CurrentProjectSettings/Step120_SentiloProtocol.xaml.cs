/*
 * Wizard page for the Sentilo protocol switch: it sets a localized title and caption when built,
 * binds its two grids to the wizard's CurrentProjectSettingsViewModel before it is shown, and
 * clears both bindings before it is hidden.
 */
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public partial class Step120_SentiloProtocol : WizardStepPage
    {
        #region Constructor

        public Step120_SentiloProtocol()
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder; LocalizeComponent replaces it with the localized page name.
            UIStepName = new BaseStringKey("Sentilo protocol");

            LocalizeComponent();
        }

        #endregion

        #region Wizard page derived object

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        #endregion

        #region Wizard derived object

        private CurrentProjectSettingsViewModel WizardViewModel
        {
            // Yields null when the wizard view model is of another type, leaving the grids
            // unbound.
            get { return IWizardViewModel as CurrentProjectSettingsViewModel; }
        }

        #endregion

        #region Event handler

        protected override void OnBeforeShow()
        {
            grdContent.DataContext = WizardViewModel;
            grdMain.DataContext = WizardViewModel;
        }

        /// <summary>
        /// Clearing both DataContexts detaches the bindings while the page is hidden.
        /// </summary>
        protected override void OnBeforeHide()
        {
            grdContent.DataContext = null;
            grdMain.DataContext = null;
        }
        #endregion

        #region Localization

        private void LocalizeComponent()
        {
            UIStepName = Wizards.SystemSettings.Pages.SentiloProtocolPage.PageName;
            ynSentiloProtocolEnabled.YesCaption = Wizards.SystemSettings.Pages.SentiloProtocolPage.SettingsTab.EnableProtocol;
        }

        #endregion
    }
}
