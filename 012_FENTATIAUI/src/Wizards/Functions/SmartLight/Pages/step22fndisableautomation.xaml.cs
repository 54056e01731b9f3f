/*
 * Wizard page for the signal that disables automation, with the exit-from-disable controls bound
 * to the shared FnViewModel. Its involvement maps to Step2DisableAutomationIsInvolved. The
 * structure matches the recovery-signal page, except that the signal item itself is registered
 * with the wizard and not the page. Only the constructor that takes a signal sets FISignal, so the
 * reset path checks for null.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Interaction logic for Step22FnDisableAutomation.xaml
    /// </summary>
    public partial class Step22FnDisableAutomation : WizardStepPage, IInvolveable {

        #region Private properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region ViewModel

        private FnViewModel WizardViewModel {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        #endregion

        #region IInvolveable

        public bool IsInvolved {
            get { return this.WizardViewModel.Step2DisableAutomationIsInvolved; }
            set { this.WizardViewModel.Step2DisableAutomationIsInvolved = value; }
        }

        #endregion

        #region Constructors

        public Step22FnDisableAutomation( FunctionItemSignal fiSignal, BaseKey header = null, bool isCollapsable = true ) :
            this( header, isCollapsable ) {
            this.FISignal = fiSignal;
            // Unlike the other pages, this registers the signal item, not the page. Without a
            // signal nothing is registered.
            this.AddFunctionItem( this.FISignal );
        }

        public Step22FnDisableAutomation( BaseKey header = null, bool isCollapsable = true ) {
            this.InitializeComponent();

            this.UIStepName = header ?? new BaseStringKey( "Enable" );
            this.IsCollapsable = isCollapsable;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Several controls share the same wizard view model as their data context, while the
        /// signal editor gets the page's own signal item.
        /// </summary>
        public override void DoDataBinding() {
            base.DoDataBinding();
            this.IsDataBound = true;

            this.uwpHeader.DataContext = this.WizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
            this.lblRangeOne.DataContext = this.WizardViewModel;
            this.DtExitFromDisable.DataContext = this.WizardViewModel;
        }

        public override void OnBeforeAdvancedHide() {
            if ( this.FISignal != null ) this.FISignal.Reset();
        }

        #endregion
    }
}
