/*
 * Wizard page that edits one FunctionItemSignal passed in by the caller, together with the
 * recovery range and exit-from-disable settings on the shared FnViewModel. Its involvement is read
 * and written through Step22RecoverySignalIsInvolved. Only the constructor that takes a signal
 * stores it and registers the page. With the other constructor FISignal stays null, which the
 * reset path checks for.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Interaction logic for Step21FnRecoverySignals.xaml
    /// </summary>
    public partial class Step21FnRecoverySignals : WizardStepPage, IInvolveable {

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
            get { return this.WizardViewModel.Step22RecoverySignalIsInvolved; }
            set { this.WizardViewModel.Step22RecoverySignalIsInvolved = value; }
        }

        #endregion

        #region Constructors

        public Step21FnRecoverySignals( FunctionItemSignal fiSignal, BaseKey header = null, bool isCollapsable = true ) :
            this( header, isCollapsable ) {
            this.FISignal = fiSignal;
            this.AddFunctionItem( this );
        }

        public Step21FnRecoverySignals( BaseKey header = null, bool isCollapsable = true ) {
            this.InitializeComponent();

            this.UIStepName = header ?? new BaseStringKey( "Enable" );
            this.IsCollapsable = isCollapsable;
        }

        #endregion

        #region Methods

        public override void DoDataBinding() {
            base.DoDataBinding();
            this.IsDataBound = true;

            this.uwpHeader.DataContext = this.WizardViewModel;
            // With the constructor that takes no signal this is null and the editor shows no item.
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
            this.lblRangeOne.DataContext = this.WizardViewModel;
            this.DtExitFromDisable.DataContext = this.WizardViewModel;
        }

        public override void OnBeforeAdvancedHide() {
            // An advanced hide clears the edited signal when one was supplied.
            if ( this.FISignal != null ) this.FISignal.Reset();
        }

        #endregion
    }
}
