/*
 * Wizard page that shows one function item signal and binds its header, range label and exit date
 * editor to the wizard view model. The signal is handed to the signals control on each show and
 * removed on hide, while the data contexts are set only on the first show. An advanced hide resets
 * the signal.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock.Pages
{
    public partial class Step22FnDisableAutomation : WizardStepPage
    {

        /// <summary>
        /// Runs the other constructor first, so the component is built before the signal is stored
        /// and registered.
        /// </summary>
        public Step22FnDisableAutomation(FunctionItemSignal fiSignal, BaseKey header = null, bool isCollapsable = true)
            : this(header, isCollapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        public Step22FnDisableAutomation(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            // Without a header, the step is named by the key "Enable".
            UIStepName = header ?? new BaseStringKey("Enable");
            IsCollapsable = isCollapsable;
        }

        private FunctionItemSignal FISignal { get; set; }


        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();
            uwpSignals.CurrentFunctionItem = FISignal;

            if (IsDataBound)
                return;

            uwpHeader.DataContext = WizardViewModel;
            lblRangeOne.DataContext = WizardViewModel;
            DtExitFromDisable.DataContext = WizardViewModel;

            IsDataBound = true;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
            uwpSignals.CurrentFunctionItem = null;
        }
        public override void OnBeforeAdvancedHide()
        {
            if (FISignal != null)
            {
                FISignal.Reset();
            }
        }
    }
}
