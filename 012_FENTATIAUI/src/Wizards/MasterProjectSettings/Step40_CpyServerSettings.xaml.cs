/*
 * Wizard page that picks the CPY server type of the master project through three radio buttons,
 * one for each controller flag of the shared MasterProjectSettingsViewModel. OnBeforeShow binds
 * the grid and copies the flags into the buttons; OnBeforeHide copies the buttons back into the
 * flags and then unbinds. When the Web24 flag ends up set, the hide path also pushes the current
 * sub-project's WAN IP and MAC address into the controller info of the ConfigurationModel
 * singleton.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
namespace FENTATIA.UI.Wizards.MasterProjectSettings
{
    /// <summary>
    /// Interaction logic for Step40_CpyServerSettings.xaml
    /// </summary>
    public partial class Step40_CpyServerSettings : WizardStepPage
    {
        #region INIT
        public Step40_CpyServerSettings()
        {
            this.InitializeComponent();

            this.IPageViewModel = new BaseWizardPageViewModel();

            this.UIStepName = new BaseStringKey("CPY settings", null);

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
            this.GridMainCarParkSettings.DataContext = this.WizardViewModel;
            // The radio states are set in code rather than by binding, so they are refreshed from
            // the current flags on every show.
            this.SetupTableData();
        }

        private void SetupTableData()
        {
            this.RbSbp2Web24.IsChecked = this.WizardViewModel.IsSbp2Web24Controller;
            this.RbSbp2Cpy24.IsChecked = this.WizardViewModel.IsSbp2Cpy24Controller;
            this.RbSbp2NoCpy.IsChecked = this.WizardViewModel.IsSbp2NoCpyController;
        }

        protected override void OnBeforeHide()
        {
            // Saving runs before the DataContext is cleared; it reads the radio buttons directly,
            // not through bindings.
            this.SaveTableData();
            this.GridMainCarParkSettings.DataContext = null;
        }

        private void SaveTableData()
        {
            // IsChecked is a nullable bool, and GetValueOrDefault turns null into false, so a
            // button with no state clears its flag.
            this.WizardViewModel.IsSbp2Web24Controller = this.RbSbp2Web24.IsChecked.GetValueOrDefault();
            this.WizardViewModel.IsSbp2Cpy24Controller = this.RbSbp2Cpy24.IsChecked.GetValueOrDefault();
            this.WizardViewModel.IsSbp2NoCpyController = this.RbSbp2NoCpy.IsChecked.GetValueOrDefault();

            if (this.WizardViewModel.IsSbp2Web24Controller)
            {
                this.CfgModel.UpdateControllerInfosOnConnect(0, this.CfgModel.CurrentSubProjectSettings.WanIpAddress.Value, "127.0.0.1",
                    this.CfgModel.CurrentSubProjectSettings.MacAddress.Value);
            }
        }
        #endregion  EVENT METHODS

        private ConfigurationModel CfgModel
        {
            get { return ConfigurationModel.Instance; }
        }

        private void LocalizeComponent()
        {
            this.UIStepName = UILabels.CpyServer.ToLocalizationKey();

            this.GrbBoxSxwebType.Header = UILabels.SxWebType.Localize();

            this.LblSbp2web24.Content = UILabels.IsSbp2web24Controller.Localize();
            this.LblSbp2Cpy24.Content = UILabels.IsSb2web24Controller.Localize();
            this.LblSbp2NoCpy.Content = UILabels.DisableCPY.Localize();
        }

    }
}
