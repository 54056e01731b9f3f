/*
 * Wizard page for the day/night lux sensor signals of the function being edited. Its involvement
 * flag is stored in the shared FnViewModel, so other steps and the wizard see the same value. The
 * signal editor is attached to FxModel.DayNightSignals when the page binds or is shown, and
 * detached when it is hidden. An advanced hide resets those signals and reattaches them so the
 * editor shows the cleared state.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages {
    /// <summary>
    /// Interaction logic for Step13FnLuxSensorView.xaml
    /// </summary>
    public partial class Step13FnLuxSensorView : WizardStepPage, IInvolveable {

        #region ViewModel

        private FnViewModel WizardViewModel {
            // A direct cast, so it throws InvalidCastException if the wizard's view model is not
            // an FnViewModel.
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        #endregion

        #region IInvolveable

        public bool IsInvolved {
            get { return this.WizardViewModel.Step13IsInvolved; }
            set { this.WizardViewModel.Step13IsInvolved = value; }
        }

        #endregion

        #region Constructors

        public Step13FnLuxSensorView( BaseKey header = null, bool collapsable = false ) {
            this.InitializeComponent();

            this.UIStepName = header ?? new BaseStringKey( "Lux sensors" );
            this.IsCollapsable = collapsable;
            // Registers the page itself, not a signal item, with the wizard's function items.
            this.AddFunctionItem( this );
        }

        #endregion

        #region Methods


        public override void DoDataBinding() {
            base.DoDataBinding();
            this.IsDataBound = true;
            this.grdOptions.DataContext = this.WizardViewModel;
            this.uwpHeader.DataContext = this.WizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.WizardViewModel.FxModel.DayNightSignals;
        }

        public override void OnBeforeAdvancedHide() {
            base.OnBeforeAdvancedHide();
            // The signals are reset first and then reassigned, so the editor rebinds to their
            // cleared contents.
            this.WizardViewModel.FxModel.DayNightSignals.Reset();
            this.uwpSignals.CurrentFunctionItem = this.WizardViewModel.FxModel.DayNightSignals;
        }

        protected override void OnBeforeShow() {
            this.uwpSignals.CurrentFunctionItem = this.WizardViewModel.FxModel.DayNightSignals;
        }

        protected override void OnBeforeHide() {
            // Detaching the editor while hidden stops it from holding the signal item.
            this.uwpSignals.CurrentFunctionItem = null;
        }

        #endregion
    }
}
