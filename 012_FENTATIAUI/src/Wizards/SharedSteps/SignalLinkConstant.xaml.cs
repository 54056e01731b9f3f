/*
 * Shows a wizard step that pairs a signal item with a valued-constant scenery item. On show, the
 * signals control is bound to the signal and the scenery grid to the constant, and on hide both
 * are unbound. Editing the spin value updates a state label taken from the owner function's state
 * labels. The advanced hide resets the S2 to S5 inputs, and their info-scenery items, of the
 * wizard's current function, whatever items were passed in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Light005;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.SharedSteps {

    /// <summary>
    /// Interaction logic for SignalLinkConstant.xaml
    /// </summary>
    public partial class SignalLinkConstant : WizardStepPage {

        #region "Constructors"

        /// <summary>
        /// This constructor sets neither the step name nor any items.
        /// </summary>
        public SignalLinkConstant() {
            InitializeComponent();
        }

        public SignalLinkConstant(FunctionItemSignal fiScenery, FunctionItemValuedConstantScenery fiSceneryInfo, BaseKey header, bool collapsable = false) : this(header, collapsable) {
            FIScenery = fiScenery;
            FIInfoScenery = fiSceneryInfo;
            AddFunctionItem(FIScenery);
            AddFunctionItem(FIInfoScenery);
            FIInfoScenery = fiSceneryInfo;
        }

        /// <summary>
        /// The header is stored as given with no default name, and the page is not collapsable
        /// unless asked.
        /// </summary>
        public SignalLinkConstant(BaseKey header,bool isCollapsable = false) {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The explicit cast throws InvalidCastException if the wizard's view model is not an
        /// FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel {
            get { return (FnViewModel)IWizardViewModel; }
        }

        private FunctionItemValuedConstantScenery FIInfoScenery { get; set; }

        private FunctionItemSignal FIScenery { get; set; }

        #endregion

        #region "Methods"

        protected override void OnLocalizePage() {

        }

        public override void OnBeforeAdvancedHide() {
            WizardViewModel.CurrentFunction.InputsS2.Reset();
            WizardViewModel.CurrentFunction.InputsS2InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS3.Reset();
            WizardViewModel.CurrentFunction.InputsS3InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS4.Reset();
            WizardViewModel.CurrentFunction.InputsS4InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS5.Reset();
            WizardViewModel.CurrentFunction.InputsS5InfoScenery.Reset();
        }

        protected override void OnBeforeShow() {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FIScenery;
            uwpSignals.DataContext = FIScenery;
            grdScenery.DataContext = FIInfoScenery;
        }

        protected override void OnBeforeHide() {
            uwpHeader.DataContext = null;
            grdScenery.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            uwpSignals.DataContext = null;
        }

        private void SpinValue_OnEditValueChanging(object sender, DevExpress.Xpf.Editors.EditValueChangingEventArgs e) {
            if (sender is DevExpress.Xpf.Editors.SpinEdit spin) {
                // Only a new value that parses as a double updates the label, so a non-numeric
                // edit leaves the previous state text in place.
                if (double.TryParse(Convert.ToString(e.NewValue), out double valueViewed)) {
                    // The text is looked up from the state labels of the function owning the
                    // scenery item, using the value being entered before the edit is committed.
                    lblValueState.Content = FIInfoScenery.OwnerFunction.StateLabel.GetEventLabel(Convert.ToDouble(e.NewValue));
                }
            }
        }
        #endregion
        
    }

}
