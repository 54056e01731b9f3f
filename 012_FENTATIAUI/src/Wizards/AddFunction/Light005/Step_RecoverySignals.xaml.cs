/*
 * Binds one wizard page to a signal function item with two integer ranges. The constructor
 * registers the item once. OnBeforeShow attaches the header, the signal picker, the first-range
 * spinner and label, and a refresh toggle to the item, and OnBeforeHide detaches each of them
 * again. OnBeforeAdvancedHide resets the item.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary> Interaction logic for Step_RecoverySignals.xaml </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class Step_RecoverySignals : WizardStepPage
    {
        public Step_RecoverySignals(FunctionItemSignalWithTwoIntRange functionItemSignalWithTwoIntRange, 
            BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();

            FItemSignalWithTwoIntRange = functionItemSignalWithTwoIntRange;
            // Without a header key, the step is titled with the "Analogue" string key.
            UIStepName = header ?? new BaseStringKey("Analogue");
            IsCollapsable = isCollapsable;

            // Registration happens once, at construction, and not on each show.
            AddFunctionItem(FItemSignalWithTwoIntRange);
        }

        private FnViewModel WizardViewModel { get { return (FnViewModel)IWizardViewModel; } }

        private FunctionItemSignalWithTwoIntRange FItemSignalWithTwoIntRange { get; set; }

        protected override void OnBeforeShow()
        {
            fentatiaHeader.DataContext = IWizardViewModel;
            fentatiaSignals.CurrentFunctionItem = FItemSignalWithTwoIntRange;

            spnRangeOne.DataContext = FItemSignalWithTwoIntRange.RangeOne;
            lblRangeOneValue.DataContext = FItemSignalWithTwoIntRange.RangeOne;

            this.IsRefreshEnabled.DataContext = FItemSignalWithTwoIntRange;
        }

        protected override void OnBeforeHide()
        {
            // Clearing every DataContext and the signal control's item on hide stops the bindings
            // from reading or writing the item while the page is hidden. OnBeforeShow sets them
            // again.
            this.IsRefreshEnabled.DataContext = null;

            fentatiaHeader.DataContext = null;
            spnRangeOne.DataContext = null;
            lblRangeOneValue.DataContext = null;

            fentatiaSignals.CurrentFunctionItem = null;
            DataContext = null;
        }

        /// <inheritdoc />
        public override void OnBeforeAdvancedHide()
        {
            // A null item is skipped, so the reset cannot throw.
            if (FItemSignalWithTwoIntRange != null)
            {
                FItemSignalWithTwoIntRange.Reset();
            }
        }
    }
}
