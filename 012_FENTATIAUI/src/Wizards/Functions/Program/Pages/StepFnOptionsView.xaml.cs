/*
 * Code-behind for the options wizard step. The constructor sets the step title (the Settings key
 * unless a header is given) and whether it can collapse, and DoDataBinding points the content grid
 * and header at the wizard's FnViewModel.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages
{
    /// <summary>
    /// Interaction logic for StepFnOptionsView.xaml
    /// </summary>
    public partial class StepFnOptionsView : WizardStepPage
    {
        public StepFnOptionsView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            UIStepName = header == null ? new BaseStringKey("Settings") : header;
            IsCollapsable = collapsable;
        }

        /// <summary>
        /// Wizard View Model
        /// </summary>
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            // The flag is set but not checked here, so each call assigns both data contexts again.
            IsDataBound = true;
            grdContent.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
           
        }

        protected override void OnBeforeHide()
        {
        }
    }
}
