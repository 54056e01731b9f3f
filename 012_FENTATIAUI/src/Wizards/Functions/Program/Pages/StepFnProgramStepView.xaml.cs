/*
 * Code-behind for the program-step wizard page, which binds its header, step grid and step-actions
 * grid to the wizard's FnViewModel.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.Program.Pages
{
    /// <summary>
    /// Interaction logic for StepFnProgramStepView.xaml
    /// </summary>
    public partial class StepFnProgramStepView : WizardStepPage
    {
        public StepFnProgramStepView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();
            UIStepName = header == null ? new BaseStringKey("ProgramStep") : header;
            IsCollapsable = collapsable;
        }

        /// <summary>
        /// Wizard View Model
        /// </summary>
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            // Binding in OnBeforeShow happens once; later shows return early because IsDataBound
            // stays true.
            if (IsDataBound)
            {
                return;
            }
            uwpHeader.DataContext = WizardViewModel;
            GcStep.DataContext = WizardViewModel;
            GrdStepActions.DataContext = WizardViewModel;
            IsDataBound = true;
        }

        /// <summary>
        /// Rebinds only the step grid and the actions grid, leaving the header's context as set in
        /// OnBeforeShow and not touching IsDataBound.
        /// </summary>
        public override void DoDataBinding()
        {
            base.DoDataBinding();
            GcStep.DataContext = WizardViewModel;
            GrdStepActions.DataContext = WizardViewModel;
        }


        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
        }
    }
}
