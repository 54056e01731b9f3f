/*
 * Drives the wizard page for advanced project settings. On each show it binds the settings grid,
 * the CO2 grid and the yes/no toggles to the shared CurrentProjectSettingsViewModel, and on hide
 * it sets most of those DataContexts back to null. The view model stores the temperature scale as
 * an integer, 0 for Celsius and 1 for Fahrenheit. SetupTemperature copies that value onto two
 * radio buttons, and their Checked handlers write it back. Each button's content switches between
 * two pack URI images, so the chosen scale looks different from the other one.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    /// Interaction logic for Step30_OtherSettings.xaml
    /// </summary>
    public partial class Step30_OtherSettings : WizardStepPage
    {

        /// <summary>
        /// Pack URIs of the images shown inside the two scale buttons; the plain pair marks the
        /// chosen scale and the BN pair marks the other one.
        /// </summary>
        private const string celsius = "pack://application:,,,/UWP.UI;component/Resources/c.png";
        private const string celsiusBN = "pack://application:,,,/UWP.UI;component/Resources/c_bn.png";
        private const string fahrenheit = "pack://application:,,,/UWP.UI;component/Resources/f.png";
        private const string fahrenheitBN = "pack://application:,,,/UWP.UI;component/Resources/f_bn.png";

        public Step30_OtherSettings()
            : base()
        {
            // InitializeComponent must run before LocalizeComponent, which writes captions into
            // the controls it creates.
            this.InitializeComponent();
            this.IPageViewModel = new BaseWizardPageViewModel();
            // This plain key lasts only until LocalizeComponent, which assigns UIStepName again.
            this.UIStepName = new Localization.Keys.BaseStringKey("Advanced settings");
            this.LocalizeComponent();
            // EditorLocalizer.Active is a static DevExpress setting, so every construction of this
            // page swaps the localizer for DevExpress editors application-wide, not only here.
            EditorLocalizer.Active = new LocalizerCombBoxEdit();
        }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return this.IPageViewModel; }
        }

        /// <summary>
        /// Explicit cast, so a wizard view model of any other type throws InvalidCastException as
        /// soon as the page reads it.
        /// </summary>
        private CurrentProjectSettingsViewModel WizardViewModel
        {
            get { return (CurrentProjectSettingsViewModel)this.IWizardViewModel; }
        }

        protected override void OnBeforeShow()
        {
            // Bound on every show and unbound in OnBeforeHide, so these controls point at the view
            // model only while the page is visible.
            this.grdOtherSettings.DataContext = this.WizardViewModel;
            this.ynDisableLiveAnimations.DataContext = this.WizardViewModel;
            this.ynEnableSimpleLive.DataContext = this.WizardViewModel;
            this.ynEnableCompileVersioning.DataContext = this.WizardViewModel;
            this.ynEnableMasterInputFilter.DataContext = this.WizardViewModel;
            this.ynEnableCompatibilityMode.DataContext = this.WizardViewModel;
            this.ynCo2CalibrationEnable.DataContext = this.WizardViewModel;
            this.grdCo2Settings.DataContext = this.WizardViewModel;
            // Re-syncs the radio buttons with the stored scale each time, so a value changed
            // elsewhere between visits is shown.
            SetupTemperature();
        }

        protected override void OnBeforeHide()
        {
            // Chained assignment: null is evaluated once and stored into each listed DataContext,
            // detaching those controls while the page is hidden.
            this.ynDisableLiveAnimations.DataContext =
            this.ynEnableSimpleLive.DataContext =
            this.ynEnableCompatibilityMode.DataContext =
            this.grdOtherSettings.DataContext =
            this.ynCo2CalibrationEnable.DataContext =
            this.ynEnableCompileVersioning.DataContext =
            this.grdCo2Settings.DataContext = null;
        }

        void SetupTemperature()
        {
            // Example: TemperatureScale 1 checks Fahrenheit, shows the plain f image and gives
            // Celsius the c_bn image. Any value other than 0 or 1 matches no case, so both buttons
            // keep their previous state and images.
            switch (WizardViewModel.TemperatureScale)
            {

                case 0:
                    this.Celsius.IsChecked = true;
                    this.Celsius.Content = celsius;
                    this.Fahrenheit.Content = fahrenheitBN;
                    break;

                case 1:
                    this.Fahrenheit.IsChecked = true;
                    this.Celsius.Content = celsiusBN;
                    this.Fahrenheit.Content = fahrenheit;
                    break;
              

            }
        }

        void CelsiusChecked(object sender, RoutedEventArgs e)
        {
            // Writes the user's choice back as 0 and swaps the images so that only Celsius shows
            // its plain image. FahrenheitChecked mirrors this with 1.
            WizardViewModel.TemperatureScale = 0;
            this.Celsius.Content = celsius;
            this.Fahrenheit.Content = fahrenheitBN;
        }

        void FahrenheitChecked(object sender, RoutedEventArgs e)
        {
            WizardViewModel.TemperatureScale = 1;
            this.Celsius.Content = celsiusBN;
            this.Fahrenheit.Content = fahrenheit;
        }

        private void LocalizeComponent()
        {
            // Replaces the plain key set in the constructor with the localized label key.
            UIStepName = UILabels.AdvancedSettings.ToLocalizationKey();
            lblTemperature.Content = UILabels.TemperatureUnit.Localize();
            ynDisableLiveAnimations.YesCaption = UILabels.DisableLiveDataAnimation.Localize();
            // This caption and the CO2 minimum-samples label take a localization key object
            // directly instead of a Localize() result.
            ynEnableSimpleLive.YesCaption = Localization.Keys.Wizards.SystemSettings.Pages.OtherSettings.EnableSimpleLive;

            lblShutdownRestoreInterval.Content = UILabels.ShutdownRestoreInterval.Localize();
            lblDatabaseLoggingInterval.Content = UILabels.DataloggingTimeIntervalMin.Localize();
            lblDmdTime.Content = UILabels.DmdTime.Localize();
            lblAnalogueOutputUpdate.Content = UILabels.AutorefreshAnalogueOutputMin.Localize();
            ynEnableCompatibilityMode.YesCaption = UILabels.EnableCompatibilityMode.Localize();
            lblDelayTimeForSH2RE16A4.Content = UILabels.DelayTimeForSH2RE16A4Sec.Localize();
            ynEnableCompileVersioning.YesCaption = UILabels.EnableCompileVersioning.Localize();
            ynEnableMasterInputFilter.YesCaption = UILabels.EnableMasterInputFilter.Localize();
            ynCo2CalibrationEnable.YesCaption = UILabels.EnableAbcCo2Calibration.Localize();
            lblCo2CalibrationDaysPeriod.Content = UILabels.NumberOfDays.Localize();
            lblCo2CalibrationPpmMinLevel.Content = UILabels.ReferencePPM.Localize();
            lblCo2CalibrationMinSamples.Content = Localization.Keys.Wizards.SystemSettings.Pages.OtherSettings.CalibrationMinSamples;
        }
    }
}
