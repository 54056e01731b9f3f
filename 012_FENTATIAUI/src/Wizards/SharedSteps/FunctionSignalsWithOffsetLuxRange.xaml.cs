/*
 * Shows a wizard step for a luxmeter signal item with offset and ranges. On show, the page's own
 * data context and the signals control both get the item and the header gets the wizard view
 * model; on hide, all three are cleared. When the page is built without an item, showing leaves it
 * unbound and the advanced hide skips the reset.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.SharedSteps {
    /// <summary>
    /// Interaction logic for FunctionSignalsWithOffsetLuxRange.xaml
    /// </summary>
    public partial class FunctionSignalsWithOffsetLuxRange : FENTATIA.UI.Core.Wizards.WizardStepPage {

        #region "Constructors"

        public FunctionSignalsWithOffsetLuxRange(FunctionItemSignalLuxmeter fiSignal, BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable) {
            FISignalWithRanges = fiSignal;
            AddFunctionItem(FISignalWithRanges);
        }

        public FunctionSignalsWithOffsetLuxRange(BaseKey header = null, bool isCollapsable = true) {
            InitializeComponent();
            // A null header falls back to the step name Enable.
            UIStepName = header ?? new BaseStringKey("Enable");
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region "Properties"

        private FunctionItemSignalLuxmeter FISignalWithRanges { get; set; }

        #endregion

        #region "Methods"

        protected override void OnBeforeShow() {
            uwpHeader.DataContext = IWizardViewModel;
            if (FISignalWithRanges != null) {
                // The whole page, not just one grid, takes the item as its data context, so every
                // inherited binding on the page resolves against it.
                DataContext = FISignalWithRanges;
                uwpSignals.CurrentFunctionItem = FISignalWithRanges;
            }
        }

        protected override void OnBeforeHide() {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            DataContext = null;
        }

        public override void OnBeforeAdvancedHide() {
            if (FISignalWithRanges != null) {
                FISignalWithRanges.Reset();
            }
        }

        #endregion

    }

}
