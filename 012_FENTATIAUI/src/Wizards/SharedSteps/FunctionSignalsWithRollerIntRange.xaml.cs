/*
 * Wizard step page that edits two integer ranges of a FunctionItemSignalWithTwoIntRange, next to a
 * signal selector (uwpSignals) and a header bound to the wizard view model. When the comparator
 * option reports a roller-blind comparator, MovementAndTiltHelper splits each stored range value
 * into a movement spinner and a tilt spinner, and on hide it joins them back into one value.
 * Otherwise each spinner holds the raw integer. The code-behind copies values between model and
 * spinners in OnBeforeShow and OnBeforeHide, and only the constructor taking a comparator option
 * fills the properties those two methods need.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using System.Windows.Controls;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for FunctionSignalsWithRollerIntRange.xaml
    /// </summary>
    public partial class FunctionSignalsWithRollerIntRange : WizardStepPage
    {
        /// <summary>
        /// Stores the item only in FISignalWithRanges, which only OnBeforeAdvancedHide reads; with
        /// no comparator option, OnBeforeShow and OnBeforeHide return early after handling the
        /// header.
        /// </summary>
        public FunctionSignalsWithRollerIntRange(FunctionItemSignalWithTwoIntRange fiSignal, BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FISignalWithRanges = fiSignal;
            AddFunctionItem(FISignalWithRanges);
        }

        /// <summary>
        /// Base constructor that the others chain to; a null header falls back to the "Enable"
        /// string key.
        /// </summary>
        public FunctionSignalsWithRollerIntRange(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Enable");
            IsCollapsable = isCollapsable;
        }

        /// <summary>
        /// Only this constructor sets both FunctionComparatorModeOption and
        /// FunctionItemSignalWithTwoIntRange, which the show and hide logic require before it
        /// touches spinners or the signal selector.
        /// </summary>
        public FunctionSignalsWithRollerIntRange(FunctionItemSignalWithTwoIntRange functionItemSignalWithTwoIntRange, FunctionComparatorModeOption functionComparatorModeOption,
            BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FunctionItemSignalWithTwoIntRange = functionItemSignalWithTwoIntRange;
            FunctionComparatorModeOption = functionComparatorModeOption;
            AddFunctionItem(FunctionItemSignalWithTwoIntRange);
        }

        #region Properties

        private FunctionItemSignalWithTwoIntRange FISignalWithRanges { get; set; }
        private FunctionComparatorModeOption FunctionComparatorModeOption { get; set; }
        private FunctionItemSignalWithTwoIntRange FunctionItemSignalWithTwoIntRange { get; set; }

        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // Without the comparator option or the item, the spinners, the signal selector and the
            // page DataContext are left as they are.
            if (FunctionComparatorModeOption == null || FunctionItemSignalWithTwoIntRange == null)
            {
                return;
            }

            // Roller-blind mode shows the movement and tilt labels and the two tilt spinners; the
            // else branch uses Hidden, so these controls keep their layout space while invisible.
            if (FunctionComparatorModeOption.IsRollerblindComparator)
            {
                lblMovment.Visibility = System.Windows.Visibility.Visible;
                lblMovment1.Visibility = System.Windows.Visibility.Visible;
                lblTilt.Visibility = System.Windows.Visibility.Visible;
                lblTilt1.Visibility = System.Windows.Visibility.Visible;
                lblMovment3.Visibility = System.Windows.Visibility.Visible;
                lblMovment4.Visibility = System.Windows.Visibility.Visible;
                lblTil3.Visibility = System.Windows.Visibility.Visible;
                lblTilt4.Visibility = System.Windows.Visibility.Visible;

                spinRangeOneTilt.Visibility = System.Windows.Visibility.Visible;
                spinRangeTwoTilt.Visibility = System.Windows.Visibility.Visible;

                // Splits one stored value into a movement part and a tilt part, each read as a
                // percentage, so one range fills two spinners.
                var posOne = MovementAndTiltHelper.GetPositionFromWord(FunctionItemSignalWithTwoIntRange.RangeOne.CurrentValue);
                spinRangeOne.Value = posOne.GetMovementForPercentage();
                spinRangeOneTilt.Value = posOne.GetTiltForPercentage();

                var posTwo = MovementAndTiltHelper.GetPositionFromWord(FunctionItemSignalWithTwoIntRange.RangeTwo.CurrentValue);
                spinRangeTwo.Value = posTwo.GetMovementForPercentage();
                spinRangeTwoTilt.Value = posTwo.GetTiltForPercentage();
            }
            else
            {
                lblMovment.Visibility = System.Windows.Visibility.Hidden;
                lblMovment1.Visibility = System.Windows.Visibility.Hidden;
                lblTilt.Visibility = System.Windows.Visibility.Hidden;
                lblTilt1.Visibility = System.Windows.Visibility.Hidden;
                lblMovment3.Visibility = System.Windows.Visibility.Hidden;
                lblMovment4.Visibility = System.Windows.Visibility.Hidden;
                lblTil3.Visibility = System.Windows.Visibility.Hidden;
                lblTilt4.Visibility = System.Windows.Visibility.Hidden;

                spinRangeOneTilt.Visibility = System.Windows.Visibility.Hidden;
                spinRangeTwoTilt.Visibility = System.Windows.Visibility.Hidden;

                spinRangeOneTilt.Visibility = System.Windows.Visibility.Hidden;
                spinRangeTwoTilt.Visibility = System.Windows.Visibility.Hidden;

                // Non-roller mode shows each stored integer directly in its spinner.
                spinRangeOne.Value = FunctionItemSignalWithTwoIntRange.RangeOne.CurrentValue;
                spinRangeTwo.Value = FunctionItemSignalWithTwoIntRange.RangeTwo.CurrentValue;
            }

            if (FunctionItemSignalWithTwoIntRange != null)
            {
                // Hands the item to the signal selector and makes it the page DataContext for the
                // XAML bindings.
                uwpSignals.CurrentFunctionItem = FunctionItemSignalWithTwoIntRange;
                DataContext = FunctionItemSignalWithTwoIntRange;
            }
        }

        protected override void OnBeforeHide()
        {
            // The header, selector and DataContext are detached first, so this happens even when
            // the early return below is taken.
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            DataContext = null;

            if (FunctionComparatorModeOption == null || FunctionItemSignalWithTwoIntRange == null)
            {
                return;
            }

            if (FunctionComparatorModeOption.IsRollerblindComparator)
            {
                // Joins the movement and tilt spinner values back into one stored value per range,
                // the reverse of the split in OnBeforeShow; the int casts drop any fractional
                // part.
                FunctionItemSignalWithTwoIntRange.RangeOne.CurrentValue = MovementAndTiltHelper.GetWordFromMoveAndTilt((int)spinRangeOne.Value,
                    (int)spinRangeOneTilt.Value);

                FunctionItemSignalWithTwoIntRange.RangeTwo.CurrentValue = MovementAndTiltHelper.GetWordFromMoveAndTilt((int)spinRangeTwo.Value,
                    (int)spinRangeTwoTilt.Value);
            }
            else
            {
                // The int cast truncates, so a spinner showing 12.7 is stored as 12.
                FunctionItemSignalWithTwoIntRange.RangeOne.CurrentValue = (int)spinRangeOne.Value;
                FunctionItemSignalWithTwoIntRange.RangeTwo.CurrentValue = (int)spinRangeTwo.Value;
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            // Each item is null-checked because the constructors fill different properties and at
            // most one item is ever set.
            if (FISignalWithRanges != null)
            {
                FISignalWithRanges.Reset();
            }

            if (FunctionItemSignalWithTwoIntRange != null)
            {
                FunctionItemSignalWithTwoIntRange.Reset();
            }
        }
        #endregion
    }
}
