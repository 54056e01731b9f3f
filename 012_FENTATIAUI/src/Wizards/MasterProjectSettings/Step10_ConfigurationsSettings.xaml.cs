/*
 * Wizard page that hosts the configurations manager control for the master project settings
 * wizard. On show, it derives the M2M section's visibility from the controller-type flags in the
 * shared MasterProjectSettingsViewModel and hides the control's own confirm button. On hide, it
 * runs the control's Confirm command itself, so leaving the page commits the edits.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;


namespace FENTATIA.UI.Wizards.MasterProjectSettings
{
    /// <summary>
    /// Interaction logic for Step10_ConfigurationsSettings.xaml
    /// </summary>
    public partial class Step10_ConfigurationsSettings : WizardStepPage
    {

        #region INIT
        public Step10_ConfigurationsSettings()
        {
            this.InitializeComponent();

            this.IPageViewModel = new BaseWizardPageViewModel();

            // Placeholder key that LocalizeComponent below replaces straight away with the
            // localized label key.
            this.UIStepName = new BaseStringKey("Configuration/controller list", null);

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

        /// <summary>
        /// Uses an 'as' cast, so this is null unless configurationsManager's DataContext is a
        /// ConfigurationsManagerViewModel; both event methods rely on that being true.
        /// </summary>
        private Controls.ConfigurationsManager.ConfigurationsManagerViewModel Datacontext
        {
            get { return configurationsManager.DataContext as Controls.ConfigurationsManager.ConfigurationsManagerViewModel; }
        }


        #region EVENT METHODS

        protected override void OnBeforeShow()
        {
            // Visible when the Cpy24 or NoCpy flag is set and Web24 is not. For example, Cpy24
            // true and Web24 false gives true, while Cpy24 true and Web24 true gives false.
            Datacontext.M2MVisible = ((WizardViewModel.IsSbp2Cpy24Controller || WizardViewModel.IsSbp2NoCpyController) &&
                !WizardViewModel.IsSbp2Web24Controller);

            Datacontext.IsConfirmButtonVisible = System.Windows.Visibility.Collapsed;
        }

        protected override void OnBeforeHide()
        {
            Datacontext.Confirm.Execute(null);
        }
        #endregion  EVENT METHODS


        #region METHODS

        private void LocalizeComponent()
        {
            this.UIStepName = UILabels.ConfigurationControllerList.ToLocalizationKey();

        }

        #endregion
    }
}
