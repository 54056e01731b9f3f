/*
 * Wizard page that shows the diagnostic output signals of the submaster being added. On show it
 * binds the grid to the module itself and the header to the wizard view model, and gives the
 * diagnostic control the same DiagnosticSignals view that the view model built in SetupSignals. On
 * hide it clears both data contexts.
 */
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    /// <summary>
    /// Interaction logic for Step3_Diagnostics.xaml
    /// </summary>
    public partial class Step3_Diagnostics : WizardStepPage
    {
        public Step3_Diagnostics()
        {
            InitializeComponent();
            // Each page gets its own base page view model.
            IPageViewModel  = new BaseWizardPageViewModel();
            UIStepName      = UILabels.DiagnosticSignals.ToLocalizationKey();
            IsCollapsable   = false;
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        private AddMasterGeneratorViewModel WizardViewModel => (AddMasterGeneratorViewModel) IWizardViewModel;

        protected override void OnBeforeShow()
        {
            uwpModuleHead.Visibility = Visibility.Visible;

            // The grid binds to the module itself, while the header binds to the wizard view
            // model, which wraps the module.
            grdMain.DataContext                  = WizardViewModel.Module;
            uwpModuleHead.DataContext            = WizardViewModel;
            uwpModuleHead.Module                 = WizardViewModel.Module;
            // Shares one ICollectionView with the view model, so the current item and selection
            // stay in step.
            uwpModuleDiagnostic.Signals          = WizardViewModel.DiagnosticSignals;

            IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
            this.uwpModuleDiagnostic.UpdateSignalsVisibility(true);
        }

        protected override void OnLocalizePage()
        { 
            UIStepName = UILabels.DiagnosticSignals.ToLocalizationKey();
        }

        /// <summary>
        /// The control's Signals reference is left set; only the data contexts are cleared.
        /// </summary>
        protected override void OnBeforeHide()
        {
            grdMain.DataContext = null;
            uwpModuleHead.DataContext = null;
        }
    }
}
