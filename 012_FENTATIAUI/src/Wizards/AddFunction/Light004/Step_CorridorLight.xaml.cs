/*
 * Wizard page that edits the thresholds of a FunctionItemSignalWithFourDoubleRange with spin
 * editors and value labels. When shown, it loads limits, value and name into the controls from
 * either RangeOne and RangeTwo or RangeTree, depending on whether the luxmeter item has consumed
 * signals. While the user edits, each value label is recomputed from the function's state label.
 * When hidden, it writes the spin values back to the same ranges chosen at show time, while the
 * advanced-hide path resets the item instead.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_CorridorLight.xaml
    /// </summary>
    public partial class Step_CorridorLight : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// Registers the item with the page; when header is null it defaults to an "Analogue" key.
        /// </summary>
        public Step_CorridorLight(
            FunctionItemSignalWithFourDoubleRange functionItemSignalWithFourDoubleRange,
            BaseKey header = null,
            bool isCollapsable = true)
        {
            InitializeComponent();

            this.FISignalWithFourDoubleRange = functionItemSignalWithFourDoubleRange;
            this.UIStepName = header ?? new BaseStringKey("Analogue");
            this.IsCollapsable = isCollapsable;
            AddFunctionItem(FISignalWithFourDoubleRange);
        }
        #endregion

        #region Private properties
        private FnViewModel WizardViewModel { get { return (FnViewModel)this.IWizardViewModel; } }
        private FunctionItemSignalWithFourDoubleRange FISignalWithFourDoubleRange { get; set; }
        /// <summary>
        /// Set by OnBeforeShow and read by OnBeforeHide, so both map the first spin to the same
        /// range even if the luxmeter signals change in between.
        /// </summary>
        private bool showsTwoRanges;
        #endregion

        #region Overridden methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FISignalWithFourDoubleRange;

            // When a light sensor signal is connected, the page shows two thresholds, RangeOne and
            // RangeTwo. Without one, only RangeTree is shown, and it reuses the first spin and
            // labels. OnBeforeHide uses the result of this test to decide where the values go back.
            showsTwoRanges = WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0;
            if (showsTwoRanges)
            {
                spnRangeOne.Visibility = lblRangeOne.Visibility = lblRangeOneValue.Visibility = Visibility.Visible;
                spnRangeTwo.Visibility = lblRangeTwo.Visibility = lblRangeTwoValue.Visibility = Visibility.Visible;
                // Range values are doubles and the spin editor works in decimal, so each limit and
                // value is converted.
                spnRangeOne.MinValue = (decimal)FISignalWithFourDoubleRange.RangeOne.MinValue;
                spnRangeOne.MaxValue = (decimal)FISignalWithFourDoubleRange.RangeOne.MaxValue;
                spnRangeOne.Value = (decimal)FISignalWithFourDoubleRange.RangeOne.CurrentValue;
                lblRangeOne.Content = FISignalWithFourDoubleRange.RangeOne.DisplayName;

                spnRangeTwo.MinValue = (decimal)FISignalWithFourDoubleRange.RangeTwo.MinValue;
                spnRangeTwo.MaxValue = (decimal)FISignalWithFourDoubleRange.RangeTwo.MaxValue;
                spnRangeTwo.Value = (decimal)FISignalWithFourDoubleRange.RangeTwo.CurrentValue;
                lblRangeTwo.Content = FISignalWithFourDoubleRange.RangeTwo.DisplayName;

                if (WizardViewModel != null)
                {
                    // Shows the state text for the current threshold, the same text the
                    // EditValueChanging handlers produce while the user edits.
                    lblRangeOneValue.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(FISignalWithFourDoubleRange.RangeOne.CurrentValue);
                }
                if (WizardViewModel != null)
                {
                    lblRangeTwoValue.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(FISignalWithFourDoubleRange.RangeTwo.CurrentValue);
                }
            }
            else
            {
                spnRangeOne.Visibility = lblRangeOne.Visibility = lblRangeOneValue.Visibility = Visibility.Visible;
                spnRangeTwo.Visibility = lblRangeTwo.Visibility = lblRangeTwoValue.Visibility = Visibility.Collapsed;
                spnRangeOne.MinValue = (decimal)FISignalWithFourDoubleRange.RangeTree.MinValue;
                spnRangeOne.MaxValue = (decimal)FISignalWithFourDoubleRange.RangeTree.MaxValue;
                spnRangeOne.Value = (decimal)FISignalWithFourDoubleRange.RangeTree.CurrentValue;
                lblRangeOne.Content = FISignalWithFourDoubleRange.RangeTree.DisplayName;

                if (WizardViewModel != null)
                {
                    lblRangeOneValue.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(FISignalWithFourDoubleRange.RangeTree.CurrentValue);
                }
            }
        }

        protected override void OnBeforeHide()
        {
            // The spins are read directly rather than through bindings, so clearing the
            // DataContexts first does not lose the edited values.
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
            this.DataContext = null;

            if (showsTwoRanges)
            {
                // Decimal spin values are converted back to double. Only the ranges that were
                // shown are written, so the hidden ones keep their values.
                FISignalWithFourDoubleRange.RangeOne.CurrentValue = (double)spnRangeOne.Value;
                FISignalWithFourDoubleRange.RangeTwo.CurrentValue = (double)spnRangeTwo.Value;
            }
            else
            {
                FISignalWithFourDoubleRange.RangeTree.CurrentValue = (double)spnRangeOne.Value;
            }
        }
        

        /// <summary>
        /// On the advanced-hide path the item is reset instead of having the edited values written
        /// back.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            if (this.FISignalWithFourDoubleRange != null)
            {
                this.FISignalWithFourDoubleRange.Reset();
            }
        }
        #endregion

        /// <summary>
        /// Runs while the value is still changing, so the label follows the spin before the edit is
        /// committed. The value itself reaches RangeOne or RangeTree only in OnBeforeHide.
        /// </summary>
        private void rangeOne_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (WizardViewModel != null)
            {
                lblRangeOneValue.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(System.Convert.ToDouble(e.NewValue));
            }
        }
        private void rangeTwo_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            if (WizardViewModel != null)
            {
                lblRangeTwoValue.Content = WizardViewModel.RawFunction.StateLabel.GetEventLabel(System.Convert.ToDouble(e.NewValue));
            }
        }
    }
}
