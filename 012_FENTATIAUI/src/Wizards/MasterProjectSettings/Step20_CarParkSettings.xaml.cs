/*
 * Wizard page that edits the red, green and blue values of ten car park colour categories, keys 0
 * to 9 of the wizard view model's ColorCategory, with thirty spin editors. Code, not binding,
 * moves values between the editors and the view model. Before the page is shown, OnBeforeShow
 * binds the main grid and copies each stored channel into its editor. Before the page is hidden,
 * OnBeforeHide copies the editor values back into the same CarParkColor objects and then unbinds
 * the grid. So edits reach the view model only when the page is left. The restore button sets only
 * the editors, so defaults are kept only if the page is then hidden.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Helpers.CarPark;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using SpinEdit = DevExpress.Xpf.Editors.SpinEdit;

namespace FENTATIA.UI.Wizards.MasterProjectSettings
{
    /// <summary>
    /// Interaktionslogik für Step20_CarParkSettings.xaml
    /// </summary>
    public partial class Step20_CarParkSettings : WizardStepPage
    {
        public Step20_CarParkSettings()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // This step name is replaced at once by LocalizeComponent, which sets the localized
            // key.
            UIStepName = new BaseStringKey("Car park settings");
            LocalizeComponent();
        }

        
        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        /// <summary>
        /// A direct cast: it throws InvalidCastException if the hosting wizard's view model is of
        /// another type.
        /// </summary>
        private MasterProjectSettingsViewModel WizardViewModel
        {
            get { return (MasterProjectSettingsViewModel)IWizardViewModel; }
        }

        /// <summary>
        /// Setting the DataContext first lets the grid's bindings resolve against the wizard view
        /// model before the editors are filled.
        /// </summary>
        protected override void OnBeforeShow()
        {
            GridMainCarParkSettings.DataContext = WizardViewModel;
            SetupTableData();
        }

        /// <summary>
        /// Keys 0 through 9 must all exist in ColorCategory, because the dictionary indexer throws
        /// KeyNotFoundException for a missing key. For example, if stored settings held only
        /// categories 0 to 7, reading key 8 for spnRed8 would throw and the page would not show.
        /// </summary>
        private void SetupTableData()
        {
            spnRed0.Value = WizardViewModel.ColorCategory[0].Red;
            spnRed1.Value = WizardViewModel.ColorCategory[1].Red;
            spnRed2.Value = WizardViewModel.ColorCategory[2].Red;
            spnRed3.Value = WizardViewModel.ColorCategory[3].Red;
            spnRed4.Value = WizardViewModel.ColorCategory[4].Red;
            spnRed5.Value = WizardViewModel.ColorCategory[5].Red;
            spnRed6.Value = WizardViewModel.ColorCategory[6].Red;
            spnRed7.Value = WizardViewModel.ColorCategory[7].Red;
            spnRed8.Value = WizardViewModel.ColorCategory[8].Red;
            spnRed9.Value = WizardViewModel.ColorCategory[9].Red;

            spnGreen0.Value = WizardViewModel.ColorCategory[0].Green;
            spnGreen1.Value = WizardViewModel.ColorCategory[1].Green;
            spnGreen2.Value = WizardViewModel.ColorCategory[2].Green;
            spnGreen3.Value = WizardViewModel.ColorCategory[3].Green;
            spnGreen4.Value = WizardViewModel.ColorCategory[4].Green;
            spnGreen5.Value = WizardViewModel.ColorCategory[5].Green;
            spnGreen6.Value = WizardViewModel.ColorCategory[6].Green;
            spnGreen7.Value = WizardViewModel.ColorCategory[7].Green;
            spnGreen8.Value = WizardViewModel.ColorCategory[8].Green;
            spnGreen9.Value = WizardViewModel.ColorCategory[9].Green;

            spnBlue0.Value = WizardViewModel.ColorCategory[0].Blue;
            spnBlue1.Value = WizardViewModel.ColorCategory[1].Blue;
            spnBlue2.Value = WizardViewModel.ColorCategory[2].Blue;
            spnBlue3.Value = WizardViewModel.ColorCategory[3].Blue;
            spnBlue4.Value = WizardViewModel.ColorCategory[4].Blue;
            spnBlue5.Value = WizardViewModel.ColorCategory[5].Blue;
            spnBlue6.Value = WizardViewModel.ColorCategory[6].Blue;
            spnBlue7.Value = WizardViewModel.ColorCategory[7].Blue;
            spnBlue8.Value = WizardViewModel.ColorCategory[8].Blue;
            spnBlue9.Value = WizardViewModel.ColorCategory[9].Blue;
        }

        /// <summary>
        /// The order matters: values are saved into the view model first, and only then is the grid
        /// detached from it.
        /// </summary>
        protected override void OnBeforeHide()
        {
            SaveTableData();
            GridMainCarParkSettings.DataContext = null;
        }

        /// <summary>
        /// Writes into the existing CarParkColor objects in place, so ColorCategory raises no
        /// change notification. The cast to int drops any fractional part, so an editor value of
        /// 12.7 is stored as 12. Like SetupTableData, this requires keys 0 to 9.
        /// </summary>
        private void SaveTableData()
        {
            WizardViewModel.ColorCategory[0].Red = (int)spnRed0.Value;
            WizardViewModel.ColorCategory[1].Red = (int)spnRed1.Value;
            WizardViewModel.ColorCategory[2].Red = (int)spnRed2.Value;
            WizardViewModel.ColorCategory[3].Red = (int)spnRed3.Value;
            WizardViewModel.ColorCategory[4].Red = (int)spnRed4.Value;
            WizardViewModel.ColorCategory[5].Red = (int)spnRed5.Value;
            WizardViewModel.ColorCategory[6].Red = (int)spnRed6.Value;
            WizardViewModel.ColorCategory[7].Red = (int)spnRed7.Value;
            WizardViewModel.ColorCategory[8].Red = (int)spnRed8.Value;
            WizardViewModel.ColorCategory[9].Red = (int)spnRed9.Value;

            WizardViewModel.ColorCategory[0].Green = (int)spnGreen0.Value;
            WizardViewModel.ColorCategory[1].Green = (int)spnGreen1.Value;
            WizardViewModel.ColorCategory[2].Green = (int)spnGreen2.Value;
            WizardViewModel.ColorCategory[3].Green = (int)spnGreen3.Value;
            WizardViewModel.ColorCategory[4].Green = (int)spnGreen4.Value;
            WizardViewModel.ColorCategory[5].Green = (int)spnGreen5.Value;
            WizardViewModel.ColorCategory[6].Green = (int)spnGreen6.Value;
            WizardViewModel.ColorCategory[7].Green = (int)spnGreen7.Value;
            WizardViewModel.ColorCategory[8].Green = (int)spnGreen8.Value;
            WizardViewModel.ColorCategory[9].Green = (int)spnGreen9.Value;

            WizardViewModel.ColorCategory[0].Blue = (int)spnBlue0.Value;
            WizardViewModel.ColorCategory[1].Blue = (int)spnBlue1.Value;
            WizardViewModel.ColorCategory[2].Blue = (int)spnBlue2.Value;
            WizardViewModel.ColorCategory[3].Blue = (int)spnBlue3.Value;
            WizardViewModel.ColorCategory[4].Blue = (int)spnBlue4.Value;
            WizardViewModel.ColorCategory[5].Blue = (int)spnBlue5.Value;
            WizardViewModel.ColorCategory[6].Blue = (int)spnBlue6.Value;
            WizardViewModel.ColorCategory[7].Blue = (int)spnBlue7.Value;
            WizardViewModel.ColorCategory[8].Blue = (int)spnBlue8.Value;
            WizardViewModel.ColorCategory[9].Blue = (int)spnBlue9.Value;
        }

        /// <summary>
        /// Replaces the step name and the column headers, group box header and button text with
        /// localized strings.
        /// </summary>
        private void LocalizeComponent()
        {
            UIStepName = Common.UILabels.SensorColorSettings.ToLocalizationKey();
            HeaderRed.Content = Common.UILabels.Red.Localize();
            HeaderGreen.Content = Common.UILabels.Green.Localize();
            HeaderBlue.Content = Common.UILabels.Blue.Localize();
            GrbBoxColors.Header = Common.UILabels.ColorsDefinition.Localize();
            BtnRestoreDefaultColors.Content = Common.UILabels.RestoreDefaultColors.Localize();
        }

        /// <summary>
        /// Loads the default colours from CarParkCategoryHelper into the editors only; that
        /// collection must index 0 to 9. The view model changes only when SaveTableData runs as the
        /// page hides, so defaults shown here are lost if the page is never hidden.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var myDefaultColorCategories = CarParkCategoryHelper.GetInstance().InitializeCarParkColors();
            spnRed0.Value = myDefaultColorCategories[0].Red;
            spnRed1.Value = myDefaultColorCategories[1].Red;
            spnRed2.Value = myDefaultColorCategories[2].Red;
            spnRed3.Value = myDefaultColorCategories[3].Red;
            spnRed4.Value = myDefaultColorCategories[4].Red;
            spnRed5.Value = myDefaultColorCategories[5].Red;
            spnRed6.Value = myDefaultColorCategories[6].Red;
            spnRed7.Value = myDefaultColorCategories[7].Red;
            spnRed8.Value = myDefaultColorCategories[8].Red;
            spnRed9.Value = myDefaultColorCategories[9].Red;

            spnGreen0.Value = myDefaultColorCategories[0].Green;
            spnGreen1.Value = myDefaultColorCategories[1].Green;
            spnGreen2.Value = myDefaultColorCategories[2].Green;
            spnGreen3.Value = myDefaultColorCategories[3].Green;
            spnGreen4.Value = myDefaultColorCategories[4].Green;
            spnGreen5.Value = myDefaultColorCategories[5].Green;
            spnGreen6.Value = myDefaultColorCategories[6].Green;
            spnGreen7.Value = myDefaultColorCategories[7].Green;
            spnGreen8.Value = myDefaultColorCategories[8].Green;
            spnGreen9.Value = myDefaultColorCategories[9].Green;

            spnBlue0.Value = myDefaultColorCategories[0].Blue;
            spnBlue1.Value = myDefaultColorCategories[1].Blue;
            spnBlue2.Value = myDefaultColorCategories[2].Blue;
            spnBlue3.Value = myDefaultColorCategories[3].Blue;
            spnBlue4.Value = myDefaultColorCategories[4].Blue;
            spnBlue5.Value = myDefaultColorCategories[5].Blue;
            spnBlue6.Value = myDefaultColorCategories[6].Blue;
            spnBlue7.Value = myDefaultColorCategories[7].Blue;
            spnBlue8.Value = myDefaultColorCategories[8].Blue;
            spnBlue9.Value = myDefaultColorCategories[9].Blue;
        }
    }
}
