/*
 * Wizard page that edits one integer range of a FunctionItemSignalWithTwoIntRange, together with a
 * toggle for whether that range is used. Showing the page binds the spin and value label to
 * RangeOne and the toggle to the item. Hiding copies the toggle state back to IsRangeOneEnabled
 * and clears every DataContext, while the advanced-hide path resets the item.
 */
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_RecoverySignals.xaml
    /// </summary>
    public partial class Step_RecoverySignals : WizardStepPage
    {
        #region Constructors
        /// <summary>
        /// Registers the item with the page; when header is null it defaults to an "Analogue" key.
        /// </summary>
        public Step_RecoverySignals(
            FunctionItemSignalWithTwoIntRange functionItemSignalWithTwoIntRange,
            BaseKey header = null,
            bool isCollapsable = true)
        {
            InitializeComponent();

            this.FItemSignalWithTwoIntRange = functionItemSignalWithTwoIntRange;
            this.UIStepName = header ?? new BaseStringKey("Analogue");
            this.IsCollapsable = isCollapsable;
            AddFunctionItem(FItemSignalWithTwoIntRange);
        }
        #endregion

        #region Private properties
        private FnViewModel WizardViewModel { get { return (FnViewModel)this.IWizardViewModel; } }
        private FunctionItemSignalWithTwoIntRange FItemSignalWithTwoIntRange { get; set; }
        #endregion

        #region Overridden methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = this.IWizardViewModel;
            uwpSignals.CurrentFunctionItem = this.FItemSignalWithTwoIntRange;

            // The spin and the label get their values from RangeOne through bindings, not from
            // code, so only the toggle is copied back by hand on hide.
            this.spnRangeOne.DataContext = FItemSignalWithTwoIntRange.RangeOne;
            this.lblRangeOneValue.DataContext = FItemSignalWithTwoIntRange.RangeOne;
            this.IsRefreshEnabled.DataContext = FItemSignalWithTwoIntRange;
        }

        protected override void OnBeforeHide()
        {
            // The toggle is bound one-way, so its state has to be copied back to IsRangeOneEnabled
            // here, before clearing its DataContext resets it.
            FItemSignalWithTwoIntRange.IsRangeOneEnabled = this.IsRefreshEnabled.IsChecked;

            this.IsRefreshEnabled.DataContext = null;
            this.uwpHeader.DataContext = null;
            this.spnRangeOne.DataContext = null;
            this.lblRangeOneValue.DataContext = null;

            uwpSignals.CurrentFunctionItem = null;
            DataContext = null;
        }
        

        /// <summary>
        /// On the advanced-hide path the item is reset instead of keeping the toggle and range
        /// values.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            if (this.FItemSignalWithTwoIntRange != null)
            {
                this.FItemSignalWithTwoIntRange.Reset();
            }
        }
        #endregion
    }
}
