/*
 * Advanced-settings wizard page that binds its editors and grids to the shared template-project
 * view model while visible and unbinds them on hide. It also keeps a Celsius/Fahrenheit radio pair
 * in step with the model's integer temperature scale, reading it on show and writing it back on
 * each check. Labels and captions are localized once, in the constructor. The debug grid is
 * collapsed unless the installation reports debug mode.
 */
using System.Windows;

using System.Windows.Controls;

using DevExpress.Xpf.Editors;

using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step30_OtherSettings.xaml
    /// </summary>
    public partial class Step30_OtherSettings : WizardStepPage
    {
        /// <summary>
        /// Image paths used as radio-button content: the selected unit shows its plain image and
        /// the other unit shows its _bn image.
        /// </summary>
        const string celsius = "pack://application:,,,/UWP.UI;component/Resources/c.png";
        const string celsiusBN = "pack://application:,,,/UWP.UI;component/Resources/c_bn.png";
        const string fahrenheit = "pack://application:,,,/UWP.UI;component/Resources/f.png";
        const string fahrenheitBN = "pack://application:,,,/UWP.UI;component/Resources/f_bn.png";

        private static Installation CurrInstallation
        {
            // Fetches the installation instance on every access rather than caching it.
            get { return Installation.GetInstance(); }
        }

        public Step30_OtherSettings()
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder step name; LocalizeComponent overwrites it, so it only matters if
            // localization fails.
            UIStepName = new BaseStringKey("Advanced settings", null);

            // Must follow InitializeComponent, because it writes to the named controls that
            // InitializeComponent creates.
            LocalizeComponent();
            // EditorLocalizer.Active is static, so this changes the localizer for every DevExpress
            // editor in the application, not just this page.
            DevExpress.Xpf.Editors.EditorLocalizer.Active = new Common.LocalizerCombBoxEdit();
        }

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        private TemplateProjectSettingsViewModel WizardViewModel
        {
            // The cast throws if the wizard's view model is another type, and the property is read
            // only from the show and event handlers.
            get { return (TemplateProjectSettingsViewModel)IWizardViewModel; }
        }

        protected override void OnBeforeShow()
        {
            if (!CurrInstallation.IsDebugMode)
            {
                // Only ever collapsed here, never set back to visible.
                grdDct.Visibility = Visibility.Collapsed;
            }
            
            grdOtherSettings.DataContext = ynDisableLiveAnimations.DataContext = ynEnableSimpleLive.DataContext = ynEnableCompileVersioning.DataContext =  WizardViewModel;
            ynEnableCompatibilityMode.DataContext       = WizardViewModel;
            ynCo2CalibrationEnable.DataContext          = WizardViewModel;
            grdCo2Settings.DataContext                  = WizardViewModel;
            ynEnableMasterInputFilter.DataContext       = WizardViewModel;
            grdDct.DataContext                          = WizardViewModel;
            // Runs after the bindings are set, and setting IsChecked raises the Checked handlers,
            // which write the same scale back to the model.
            SetupTemperature();
        }

        protected override void OnBeforeHide()
        {
            // Clearing each DataContext detaches the bindings so the hidden page stops reading and
            // writing the model; the list must match the controls bound in OnBeforeShow.
            ynEnableCompileVersioning.DataContext = ynEnableMasterInputFilter.DataContext = ynCo2CalibrationEnable.DataContext = ynEnableCompatibilityMode.DataContext
                = ynDisableLiveAnimations.DataContext = ynEnableSimpleLive.DataContext = grdOtherSettings.DataContext = grdCo2Settings.DataContext = grdDct.DataContext = null;
        }

        void SetupTemperature()
        {
            // For example, a scale of (int)Fahrenheit checks Fahrenheit, shows the plain f image
            // on it and c_bn on Celsius; a value matching neither case leaves both buttons
            // unchanged.
            switch (WizardViewModel.TemperatureScale)
            {
                case (int)TemperatureColorChange.Celsius:
                    Celsius.IsChecked = true;
                    Celsius.Content = celsius;
                    Fahrenheit.Content = fahrenheitBN;
                    break;

                case (int)TemperatureColorChange.Fahrenheit:
                    Fahrenheit.IsChecked = true;
                    Celsius.Content = celsiusBN;
                    Fahrenheit.Content = fahrenheit;
                    break;
            }
        }

        void CelsiusChecked(object sender, RoutedEventArgs e)
        {
            // Stores the choice as an integer, since the model keeps the scale as int rather than
            // the enum.
            WizardViewModel.TemperatureScale = (int)TemperatureColorChange.Celsius;
            Celsius.Content = celsius;
            Fahrenheit.Content = fahrenheitBN;
        }

        void FahrenheitChecked(object sender, RoutedEventArgs e)
        {
            WizardViewModel.TemperatureScale = (int)TemperatureColorChange.Fahrenheit;
            Celsius.Content = celsiusBN;
            Fahrenheit.Content = fahrenheit;
        }

        void LocalizeComponent()
        {
            UIStepName                          = UILabels.AdvancedSettings.ToLocalizationKey();
            lblTemperature.Content              = UILabels.TemperatureUnit.Localize();
            
            ynDisableLiveAnimations.YesCaption  = UILabels.DisableLiveDataAnimation.Localize();
            // Unlike most captions, this one comes from a localization key constant through an
            // explicit string conversion, not from a UILabels entry.
            ynEnableSimpleLive.YesCaption       = (string)FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.OtherSettings.EnableSimpleLive;
            lblShutdownRestoreInterval.Content  = UILabels.ShutdownRestoreInterval.Localize();
            lblDatabaseLoggingInterval.Content  = UILabels.DataloggingTimeIntervalMin.Localize();
            lblDmdTime.Content                  = UILabels.DmdTime.Localize();
            lblSystemLanguage.Content           = UILabels.SelectedLanguage.Localize();
            lblAnalogueOutputUpdate.Content     = UILabels.AutorefreshAnalogueOutputMin.Localize();           
            ynEnableCompatibilityMode.YesCaption = UILabels.EnableCompatibilityMode.Localize();
            lblDelayTimeForSH2RE16A4.Content    = UILabels.DelayTimeForSH2RE16A4Sec.Localize();
            ynEnableCompileVersioning.YesCaption = UILabels.EnableCompileVersioning.Localize();
            ynEnableMasterInputFilter.YesCaption = UILabels.EnableMasterInputFilter.Localize();
            ynCo2CalibrationEnable.YesCaption       = UILabels.EnableAbcCo2Calibration.Localize();       
            lblCo2CalibrationDaysPeriod.Content     = UILabels.NumberOfDays.Localize();
            lblCo2CalibrationPpmMinLevel.Content    = UILabels.ReferencePPM.Localize();
            // Assigns the key constant directly to Content, without the Localize call or string
            // cast used elsewhere.
            lblCo2CalibrationMinSamples.Content     = FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages.OtherSettings.CalibrationMinSamples;
        }
    }
}
