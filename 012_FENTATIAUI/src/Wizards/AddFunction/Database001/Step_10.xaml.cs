/*
 * Wizard page where the user picks the database logging interval. OnBeforeShow builds the interval
 * combo's items, binds the header to the wizard view model and preselects the interval stored in
 * Installation.Document. OnBeforeHide unbinds the header and writes the chosen value back to the
 * document as text.
 */
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.DataSources;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Database001
{
    /// <summary>
    ///     Interaction logic for Step_10.xaml
    /// </summary>
    public partial class Step_10 : WizardStepPage
    {
        public Step_10(BaseKey header, bool isCollapsable = false) : base()
        {
            InitializeComponent();
            IsCollapsable = isCollapsable;
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = header;
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {
            // A new data source is built and filled on every show, so the combo's list is rebuilt
            // each time the page appears.
            DatabaseLoggingIntervalComboDs = new DatabaseLoggingIntervalComboDataSource();
            DatabaseLoggingIntervalComboDs.InitComboDataSource();

            cbDatabaseLoggingInterval.ItemsSource = DatabaseLoggingIntervalComboDs.ComboDataSource;

            uwpHeader.DataContext = WizardViewModel;

            // The stored interval is applied after ItemsSource is set, so it can be matched
            // against the freshly loaded items.
            cbDatabaseLoggingInterval.SelectedValue = Installation.Document.DatabaseLoggingInterval;
        }

        protected override void OnBeforeHide()
        {
            // set header image to null, so the referenced resource will be releasedl
            uwpHeader.DataContext = null;

            // Needs a selected value at this point: ToString is called on SelectedValue directly,
            // so a null selection throws here.
            Installation.Document.DatabaseLoggingInterval = cbDatabaseLoggingInterval.SelectedValue.ToString();
        }

        /// <summary>
        /// Nothing is reset on this page when the advanced view is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
        }

        #region Additional events

        protected override void OnLocalizePage()
        {
            lblDatabaseLoggingInterval.Content = UILabels.DataloggingTimeIntervalMin.Localize();
        }

        #endregion

        #region Properties

        private DatabaseLoggingIntervalComboDataSource DatabaseLoggingIntervalComboDs { get; set; }

        #endregion
    }
}
