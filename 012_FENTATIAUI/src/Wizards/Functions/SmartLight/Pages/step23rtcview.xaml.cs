/*
 * Wizard page for real-time-clock actions, bound to the shared FnViewModel. Its involvement flag
 * is Step23RtcIsInvolved. Binding of the header, action grid and clock grid is deferred until the
 * page is first shown, with IsDataBound guarding it so it runs once. A later DoDataBinding call
 * only reassigns the clock grid's data context.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Interaction logic for Step23RtcView.xaml
    /// </summary>
    public partial class Step23RtcView : WizardStepPage, IInvolveable {

        #region ViewModel

        private FnViewModel WizardViewModel {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        private BaseWizardPageViewModel PageViewModel {
            get { return this.IPageViewModel; }
        }

        private FENTATIA.UI.Wizards.AddFunction.AddFnViewModel AddFunctionVM {
            // The as cast gives null instead of throwing when the model is of another type.
            get { return this.IWizardViewModel as FENTATIA.UI.Wizards.AddFunction.AddFnViewModel; }
        }

        #endregion

        #region IInvolveable

        public bool IsInvolved {
            get { return this.WizardViewModel.Step23RtcIsInvolved; }
            set { this.WizardViewModel.Step23RtcIsInvolved = value; }
        }

        #endregion

        #region Constructors

        public Step23RtcView( BaseKey header = null, bool collapsable = false ) {
            this.InitializeComponent();

            this.UIStepName = header ?? new BaseStringKey( "Ttc" );
            this.IsCollapsable = collapsable;
            this.AddFunctionItem( this );
        }

        #endregion

        #region Methods

        protected override void OnBeforeShow() {
            base.OnBeforeShow();

            // The first show sets all three data contexts and marks the page bound. Later shows
            // return here without rebinding.
            if ( this.IsDataBound ) return;
            this.uwpHeader.DataContext = this.WizardViewModel;
            this.GrdRtcActions.DataContext = this.WizardViewModel;
            this.GcRtc.DataContext = this.WizardViewModel;
            this.IsDataBound = true;
        }

        public override void DoDataBinding() {
            base.DoDataBinding();
            // This rebinds only the clock grid and does not set IsDataBound, so OnBeforeShow still
            // performs the full binding if it has not run yet.
            this.GcRtc.DataContext = this.WizardViewModel;
        }

        protected override void OnBeforeHide() {
            base.OnBeforeHide();
        }

        #endregion


    }
}
