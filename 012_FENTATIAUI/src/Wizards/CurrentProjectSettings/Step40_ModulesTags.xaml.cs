/*
 * Drives the wizard page that shows one label per module kind for the current project. On each
 * show it binds the grdOtherSettings grid to the shared CurrentProjectSettingsViewModel and
 * decides whether the car-park row is visible. On hide it removes that binding again. The
 * constructor builds the XAML controls, attaches a BaseWizardPageViewModel and fills each label's
 * caption from the ModuleTagsPage localization keys.
 */
using System.Windows;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    /// Interaction logic for Step40_ModulesTags.xaml
    /// </summary>
    public partial class Step40_ModulesTags : WizardStepPage
    {
        public Step40_ModulesTags()
            : base()
        {
            // InitializeComponent must come before LocalizeComponent, which writes into the labels
            // it creates.
            InitializeComponent();
            this.IPageViewModel = new BaseWizardPageViewModel();
            // Temporary step name; LocalizeComponent replaces it with the ModuleTagsPage page-name
            // key.
            this.UIStepName = new Localization.Keys.BaseStringKey("Modules Tags");
            LocalizeComponent();
        }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return this.IPageViewModel; }
        }

        private CurrentProjectSettingsViewModel WizardViewModel
        {
            // Explicit cast, so a wizard view model of any other type throws InvalidCastException
            // when the page is shown.
            get { return (CurrentProjectSettingsViewModel)this.IWizardViewModel; }
        }

        protected override void OnBeforeShow()
        {
            // Bound on each show and cleared in OnBeforeHide, so the grid holds the view model
            // only while the page is visible.
            this.grdOtherSettings.DataContext = this.WizardViewModel;
            // The car-park tag row is shown only when the current tool type is FENTATIA or Lemur.
            // It is collapsed for every other tool type, so no space is left in its Auto-height
            // row. Visibility is checked again each time the page is shown, so a change of tool
            // between visits is reflected.
            if (this.Installation.CurrentToolVersion.ToolType == ToolVersionType.FENTATIA || this.Installation.CurrentToolVersion.ToolType == ToolVersionType.Lemur)
            {
                // Chained assignment gives the text box and its label the same visibility, so they
                // appear and disappear together.
                this.tboxCarPark.Visibility = this.lblCarPark.Visibility = Visibility.Visible;
            }
            else
            {
                this.tboxCarPark.Visibility = this.lblCarPark.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnBeforeHide()
        {
            // Drops the grid binding so the hidden page no longer points at the view model.
            this.grdOtherSettings.DataContext = null;
        }



        private void LocalizeComponent()
        {
            // Key objects are assigned straight to Content, without the Localize() call used on
            // the advanced settings page.
            this.UIStepName = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.PageName;
            this.lblMasterGenerator.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.MasterGenerator;
            this.lblSwitch.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.Switch;
            this.lblPir.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.Pir;
            this.lblANALOGUEINPUT.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.AnalogueInput;
            this.lblTempDisplay.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.TemperatureDisplay;
            this.lblTempSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.TemperatureSensor;
            this.lblHumSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.HumiditySensor;
            this.lblLuxSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.LuxSensor;
            this.lblKeypad.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.KeyPad;
            this.lblWaterSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.WaterSensor;
            this.lblSmokeSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.SmokeSensor;
            this.lblAnalogueOutput.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.AnalogOutput;
            this.lblInputModule.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.InputModule;
            this.lblRelayModule.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.RelayModule;
            this.lblIOModule.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.IoModule;
            this.lblRollerblindModule.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.TiltingCurtain;
            this.lblDimmer.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.Dimmer;
            this.lblTriacModule.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.Triac;
            this.lblWireless.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.Wireless;
            this.lblWindSensor.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.WindSensor;
            // This caption is set even when OnBeforeShow later collapses the car-park row, so it
            // is ready if the tool type changes.
            this.lblCarPark.Content = Localization.Keys.Wizards.SystemSettings.Pages.ModuleTagsPage.CarPark;
        }

    }
}
