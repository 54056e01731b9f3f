/*
 * Provides the step page for a mail function that only binds its header to the wizard view model
 * while shown, and unbinds it on hide. Localization and the advanced hide do nothing here, and the
 * step name comes only from the constructor.
 */
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.AddFunction.Mail001
{
    public partial class Step_20 : FENTATIA.UI.Core.Wizards.WizardStepPage
    {
        #region ctor
        public Step_20(BaseKey stepName)
        {
            InitializeComponent();

            UIStepName = stepName;
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets the specifc function view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            // Throws InvalidCastException if the wizard's view model is not the Mail001
            // FnViewModel.
            get { return (FnViewModel)IWizardViewModel; }
        }
        #endregion

        #region on Wizard events
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = WizardViewModel;
        }

        protected override void OnLocalizePage()
        {

        }

        protected override void OnBeforeHide()
        {
           uwpHeader.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {

		}
        #endregion
    }
}
