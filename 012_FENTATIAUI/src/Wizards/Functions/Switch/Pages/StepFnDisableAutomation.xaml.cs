/*
 * Wizard page for disabling the switch's automation, which shows one FunctionItemSignal in the
 * fentatiaSignals control. ViewHelper builds it with the model's Disable signal and adds the
 * force-on and force-off pages as its children.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepFnDisableAutomation.xaml
    /// </summary>
    public partial class StepFnDisableAutomation : WizardStepPage
    {
        /// <summary>
        /// Chains to the other constructor for the XAML and header setup, then stores the signal
        /// and registers it as the page's function item.
        /// </summary>
        public StepFnDisableAutomation(FunctionItemSignal fiSignal, BaseKey header = null, bool isCollapsable = true)
            : this(header, isCollapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public StepFnDisableAutomation(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Enable", null);
            IsCollapsable = isCollapsable;
        }

        private FunctionItemSignal FISignal { get; set; }

        /// <summary>
        /// The signal is handed to the control on every show, before the bound check, while the
        /// three DataContexts are set only on the first show.
        /// </summary>
        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            fentatiaSignals.CurrentFunctionItem = FISignal;
            if (IsDataBound)
                return;
            fentatiaHeader.DataContext = WizardViewModel;
            lblRangeOne.DataContext = WizardViewModel;
            DtExitFromDisable.DataContext = WizardViewModel;
            IsDataBound = true;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
            // Detaches the signal so the control holds it only while the page is visible.
            fentatiaSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// Resets the signal when one was given; a page built without a signal does nothing here.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            if (FISignal != null)
            {
                FISignal.Reset();
            }
        }
    }
}
