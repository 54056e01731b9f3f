/*
 * Shows a wizard page of module tag settings and binds grdOtherSettings to the wizard's shared
 * TemplateProjectSettingsViewModel while the page is visible. The constructor loads the XAML,
 * creates a plain page view model and then fills in localized text for the page name and every
 * label from the ModuleTagsPage keys. Each time the page is shown, it reads the current tool
 * version's type to decide whether the car-park label and text box are visible. Hiding the page
 * clears the binding.
 */
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;
using static FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step40_ModulesTags.xaml
    /// </summary>

    public partial class Step40_ModulesTags
    {
        #region - Construtor -

        public Step40_ModulesTags()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // LocalizeComponent runs right after this and replaces the literal with
            // ModuleTagsPage.PageName, so the localized name is the one that stays.
            UIStepName = new Localization.Keys.BaseStringKey(@"Modules Tags");
            LocalizeComponent();
        }

        #endregion

        #region - Propriedades -

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        /// <summary>
        /// The cast runs on every read, so a wizard view model of another type throws
        /// InvalidCastException.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)IWizardViewModel;
        #endregion

        #region - Métodos -

        protected override void OnBeforeShow()
        {
            // Binding is set before the visibility check, so the car-park text box has its
            // DataContext even when it ends up collapsed.
            grdOtherSettings.DataContext = WizardViewModel;
            // The car-park row is shown only for the DallaTix and TestMode tool types; every other
            // type collapses both label and text box.
            if (Installation.CurrentToolVersion.ToolType == ToolVersionType.DallaTix || Installation.CurrentToolVersion.ToolType == ToolVersionType.TestMode)
            {
                // The chained assignment gives the text box and the label the same visibility.
                tboxCarPark.Visibility = lblCarPark.Visibility = Visibility.Visible;
            }
            else
            {
                 // Both branches set the visibility, so the row's state is worked out again on
                 // every show rather than kept from an earlier one.
                 tboxCarPark.Visibility = lblCarPark.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only grdOtherSettings loses its DataContext; the label texts stay, because they are set
        /// once in the constructor.
        /// </summary>
        protected override void OnBeforeHide() => grdOtherSettings.DataContext = null;

        /// <summary>
        /// Runs only from the constructor, so the labels are not localized again when the page is
        /// shown a second time.
        /// </summary>
        private void LocalizeComponent()
        {
            UIStepName = ModuleTagsPage.PageName;

            lblMasterGenerator.Content = ModuleTagsPage.MasterGenerator;
            lblSwitch.Content = ModuleTagsPage.Switch;
            lblPir.Content = ModuleTagsPage.Pir;
            lblANALOGUEINPUT.Content = ModuleTagsPage.AnalogueInput;
            lblTempDisplay.Content = ModuleTagsPage.TemperatureDisplay;
            lblTempSensor.Content = ModuleTagsPage.TemperatureSensor;
            lblHumSensor.Content = ModuleTagsPage.HumiditySensor;
            lblLuxSensor.Content = ModuleTagsPage.LuxSensor;
            lblKeypad.Content = ModuleTagsPage.KeyPad;
            lblWaterSensor.Content = ModuleTagsPage.WaterSensor;
            lblSmokeSensor.Content = ModuleTagsPage.SmokeSensor;
            lblAnalogueOutput.Content = ModuleTagsPage.AnalogOutput;
            lblInputModule.Content = ModuleTagsPage.InputModule;
            lblRelayModule.Content = ModuleTagsPage.RelayModule;
            lblIOModule.Content = ModuleTagsPage.IoModule;
            lblRollerblindModule.Content = ModuleTagsPage.TiltingCurtain;
            lblDimmer.Content = ModuleTagsPage.Dimmer;
            lblTriacModule.Content = ModuleTagsPage.Triac;
            lblWireless.Content = ModuleTagsPage.Wireless;
            lblWindSensor.Content = ModuleTagsPage.WindSensor;
            lblCarPark.Content = ModuleTagsPage.CarPark;
        }
        #endregion

    }
}
