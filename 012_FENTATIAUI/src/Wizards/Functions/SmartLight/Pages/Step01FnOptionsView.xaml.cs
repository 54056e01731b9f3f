/*
 * Code-behind for a wizard options page that binds its content grid and header to the shared
 * function view model. When the page is hidden, it passes the model's function data and the
 * globally selected work mode to a helper that sets up signal consistency.
 */
namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    using FENTATIA.Localization.Keys;
    using FENTATIA.UI.Core.Wizards;

    public partial class Step01FnOptionsView : WizardStepPage
    {
        #region constructors

        public Step01FnOptionsView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Settings");
            IsCollapsable = collapsable;
        }

        #endregion

        #region properties

        /// <summary>
        /// Casts the base view model on every read, so a view model of another type throws
        /// InvalidCastException here.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        #endregion

        #region overridden methods

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            IsDataBound = true;
            grdContent.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            // This runs on every hide, so choices made on this page are acted on before the wizard
            // leaves it.
            ViewHelper.SetupSignalConsistencyByWorkMode(WizardViewModel.FxModel, WizardViewModel.GlobalSelectedWorkMode);
        }

        #endregion
    }
}
