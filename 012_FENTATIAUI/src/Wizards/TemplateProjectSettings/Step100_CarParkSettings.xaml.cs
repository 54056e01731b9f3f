/*
 * Wizard page that lets the user edit ten sensor color categories, each with red, green and blue
 * values and a name label. The color table is filled by code. On show, SetupTableData copies
 * ColorCategory entries 0 to 9 from the TemplateProjectSettingsViewModel into thirty spin editors
 * and ten labels. On hide, SaveTableData copies the editor values back. The restore button only
 * refills the editors from CarParkCategoryHelper, so those values reach the view model only when
 * the page is next hidden. The wizard view model must be set before the page is shown and must
 * hold at least ten color categories.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.Model;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Model.Common;
using FENTATIA.Remote;
using FENTATIA.Model.Helpers.CarPark;
using System.Timers;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    /// <summary>
    /// Interaction logic for Step100_CarParkSettings.xaml
    /// </summary>
    public partial class Step100_CarParkSettings : WizardStepPage
    {
        /// <summary>
        /// Builds the page with a new page view model. The plain step name set here is replaced by
        /// the localized key when LocalizeComponent runs at the end.
        /// </summary>
        public Step100_CarParkSettings()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = new BaseStringKey("Sensor color settings");
            LocalizeComponent();
        }

        #region Private Properties

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        /// <summary>
        /// Casts the wizard-level view model to this wizard's type. The explicit cast throws
        /// InvalidCastException if the wizard supplies a different view model type.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel
        {
            get { return (TemplateProjectSettingsViewModel)IWizardViewModel; }
        }
        #endregion

        /// <summary>
        /// Runs each time the page is about to be shown. It binds the main grid to the wizard view
        /// model, then reloads the color table, so the editors reflect the view model's current
        /// values rather than whatever they held on an earlier visit.
        /// </summary>
        protected override void OnBeforeShow()
        {
            GridMainCarParkSettings.DataContext = WizardViewModel;

            SetupTableData();
        }

        /// <summary>
        /// Copies categories 0 to 9 into the controls by fixed index and requires at least ten
        /// entries. Spin editor suffixes match the index (spnRed3 holds ColorCategory[3]), while
        /// label suffixes are one higher (lblText4 shows ColorCategory[3]).
        /// </summary>
        private void SetupTableData()
        {
            this.spnRed0.Value = WizardViewModel.ColorCategory[0].Red;
            this.spnRed1.Value = WizardViewModel.ColorCategory[1].Red;
            this.spnRed2.Value = WizardViewModel.ColorCategory[2].Red;
            this.spnRed3.Value = WizardViewModel.ColorCategory[3].Red;
            this.spnRed4.Value = WizardViewModel.ColorCategory[4].Red;
            this.spnRed5.Value = WizardViewModel.ColorCategory[5].Red;
            this.spnRed6.Value = WizardViewModel.ColorCategory[6].Red;
            this.spnRed7.Value = WizardViewModel.ColorCategory[7].Red;
            this.spnRed8.Value = WizardViewModel.ColorCategory[8].Red;
            this.spnRed9.Value = WizardViewModel.ColorCategory[9].Red;

            this.spnGreen0.Value = WizardViewModel.ColorCategory[0].Green;
            this.spnGreen1.Value = WizardViewModel.ColorCategory[1].Green;
            this.spnGreen2.Value = WizardViewModel.ColorCategory[2].Green;
            this.spnGreen3.Value = WizardViewModel.ColorCategory[3].Green;
            this.spnGreen4.Value = WizardViewModel.ColorCategory[4].Green;
            this.spnGreen5.Value = WizardViewModel.ColorCategory[5].Green;
            this.spnGreen6.Value = WizardViewModel.ColorCategory[6].Green;
            this.spnGreen7.Value = WizardViewModel.ColorCategory[7].Green;
            this.spnGreen8.Value = WizardViewModel.ColorCategory[8].Green;
            this.spnGreen9.Value = WizardViewModel.ColorCategory[9].Green;

            this.spnBlue0.Value = WizardViewModel.ColorCategory[0].Blue;
            this.spnBlue1.Value = WizardViewModel.ColorCategory[1].Blue;
            this.spnBlue2.Value = WizardViewModel.ColorCategory[2].Blue;
            this.spnBlue3.Value = WizardViewModel.ColorCategory[3].Blue;
            this.spnBlue4.Value = WizardViewModel.ColorCategory[4].Blue;
            this.spnBlue5.Value = WizardViewModel.ColorCategory[5].Blue;
            this.spnBlue6.Value = WizardViewModel.ColorCategory[6].Blue;
            this.spnBlue7.Value = WizardViewModel.ColorCategory[7].Blue;
            this.spnBlue8.Value = WizardViewModel.ColorCategory[8].Blue;
            this.spnBlue9.Value = WizardViewModel.ColorCategory[9].Blue;

            // Labels only show each category's name. SaveTableData does not write them back, and
            // the restore button does not reset them.
            this.lblText1.Content = WizardViewModel.ColorCategory[0].CategoryNameLabel;
            this.lblText2.Content = WizardViewModel.ColorCategory[1].CategoryNameLabel;
            this.lblText3.Content = WizardViewModel.ColorCategory[2].CategoryNameLabel;
            this.lblText4.Content = WizardViewModel.ColorCategory[3].CategoryNameLabel;
            this.lblText5.Content = WizardViewModel.ColorCategory[4].CategoryNameLabel;
            this.lblText6.Content = WizardViewModel.ColorCategory[5].CategoryNameLabel;
            this.lblText7.Content = WizardViewModel.ColorCategory[6].CategoryNameLabel;
            this.lblText8.Content = WizardViewModel.ColorCategory[7].CategoryNameLabel;
            this.lblText9.Content = WizardViewModel.ColorCategory[8].CategoryNameLabel;
            this.lblText10.Content = WizardViewModel.ColorCategory[9].CategoryNameLabel;

        }

        /// <summary>
        /// Runs when leaving the page. Editor values are first copied into the view model, then the
        /// grid binding is dropped so the grid is detached from the view model while hidden.
        /// </summary>
        protected override void OnBeforeHide()
        {
            SaveTableData();

            GridMainCarParkSettings.DataContext = null;
        }

        /// <summary>
        /// Mirrors SetupTableData for the color channels only. Each spin editor value is cast to
        /// int and stored on the category with the same index, overwriting whatever the view model
        /// held for that channel.
        /// </summary>
        private void SaveTableData()
        {
            WizardViewModel.ColorCategory[0].Red = (int)this.spnRed0.Value;
            WizardViewModel.ColorCategory[1].Red = (int)this.spnRed1.Value;
            WizardViewModel.ColorCategory[2].Red = (int)this.spnRed2.Value;
            WizardViewModel.ColorCategory[3].Red = (int)this.spnRed3.Value;
            WizardViewModel.ColorCategory[4].Red = (int)this.spnRed4.Value;
            WizardViewModel.ColorCategory[5].Red = (int)this.spnRed5.Value;
            WizardViewModel.ColorCategory[6].Red = (int)this.spnRed6.Value;
            WizardViewModel.ColorCategory[7].Red = (int)this.spnRed7.Value;
            WizardViewModel.ColorCategory[8].Red = (int)this.spnRed8.Value;
            WizardViewModel.ColorCategory[9].Red = (int)this.spnRed9.Value;

            WizardViewModel.ColorCategory[0].Green = (int)this.spnGreen0.Value;
            WizardViewModel.ColorCategory[1].Green = (int)this.spnGreen1.Value;
            WizardViewModel.ColorCategory[2].Green = (int)this.spnGreen2.Value;
            WizardViewModel.ColorCategory[3].Green = (int)this.spnGreen3.Value;
            WizardViewModel.ColorCategory[4].Green = (int)this.spnGreen4.Value;
            WizardViewModel.ColorCategory[5].Green = (int)this.spnGreen5.Value;
            WizardViewModel.ColorCategory[6].Green = (int)this.spnGreen6.Value;
            WizardViewModel.ColorCategory[7].Green = (int)this.spnGreen7.Value;
            WizardViewModel.ColorCategory[8].Green = (int)this.spnGreen8.Value;
            WizardViewModel.ColorCategory[9].Green = (int)this.spnGreen9.Value;

            WizardViewModel.ColorCategory[0].Blue = (int)this.spnBlue0.Value;
            WizardViewModel.ColorCategory[1].Blue = (int)this.spnBlue1.Value;
            WizardViewModel.ColorCategory[2].Blue = (int)this.spnBlue2.Value;
            WizardViewModel.ColorCategory[3].Blue = (int)this.spnBlue3.Value;
            WizardViewModel.ColorCategory[4].Blue = (int)this.spnBlue4.Value;
            WizardViewModel.ColorCategory[5].Blue = (int)this.spnBlue5.Value;
            WizardViewModel.ColorCategory[6].Blue = (int)this.spnBlue6.Value;
            WizardViewModel.ColorCategory[7].Blue = (int)this.spnBlue7.Value;
            WizardViewModel.ColorCategory[8].Blue = (int)this.spnBlue8.Value;
            WizardViewModel.ColorCategory[9].Blue = (int)this.spnBlue9.Value;
        }

        /// <summary>
        /// Sets the localized step title, the three column headers, the group box header and the
        /// restore button caption. The step title overwrites the placeholder key assigned in the
        /// constructor.
        /// </summary>
        private void LocalizeComponent()
        {
            UIStepName = UILabels.SensorColorSettings.ToLocalizationKey();
            HeaderRed.Content = UILabels.Red.Localize();
            HeaderGreen.Content = UILabels.Green.Localize();
            HeaderBlue.Content = UILabels.Blue.Localize();
            GrbBoxColors.Header = UILabels.ColorsDefinition.Localize();
            BtnRestoreDefaultColors.Content = UILabels.RestoreDefaultColors.Localize();
        }

        /// <summary>
        /// Restore-defaults handler that takes the list returned by InitializeCarParkColors and
        /// writes its first ten entries into the editors. The view model stays unchanged until
        /// OnBeforeHide calls SaveTableData, and the category labels keep their current text.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var initialColorList = CarParkCategoryHelper.GetInstance().InitializeCarParkColors();

            // The index mapping matches SetupTableData, so entry 5 of the returned list fills
            // spnRed5, spnGreen5 and spnBlue5.
            spnRed0.Value = initialColorList[0].Red;
            spnRed1.Value = initialColorList[1].Red;
            spnRed2.Value = initialColorList[2].Red;
            spnRed3.Value = initialColorList[3].Red;
            spnRed4.Value = initialColorList[4].Red;
            spnRed5.Value = initialColorList[5].Red;
            spnRed6.Value = initialColorList[6].Red;
            spnRed7.Value = initialColorList[7].Red;
            spnRed8.Value = initialColorList[8].Red;
            spnRed9.Value = initialColorList[9].Red;

            spnGreen0.Value = initialColorList[0].Green;
            spnGreen1.Value = initialColorList[1].Green;
            spnGreen2.Value = initialColorList[2].Green;
            spnGreen3.Value = initialColorList[3].Green;
            spnGreen4.Value = initialColorList[4].Green;
            spnGreen5.Value = initialColorList[5].Green;
            spnGreen6.Value = initialColorList[6].Green;
            spnGreen7.Value = initialColorList[7].Green;
            spnGreen8.Value = initialColorList[8].Green;
            spnGreen9.Value = initialColorList[9].Green;

            spnBlue0.Value = initialColorList[0].Blue;
            spnBlue1.Value = initialColorList[1].Blue;
            spnBlue2.Value = initialColorList[2].Blue;
            spnBlue3.Value = initialColorList[3].Blue;
            spnBlue4.Value = initialColorList[4].Blue;
            spnBlue5.Value = initialColorList[5].Blue;
            spnBlue6.Value = initialColorList[6].Blue;
            spnBlue7.Value = initialColorList[7].Blue;
            spnBlue8.Value = initialColorList[8].Blue;
            spnBlue9.Value = initialColorList[9].Blue;

        }
    }
}
