/*
 * Wizard step page for an analogue signal whose model is a four-double-range item, a temperature
 * item or a temperature-system item, each supplied through its own constructor. OnBeforeShow uses
 * the first non-null one in that order: it passes the item to the signal selector, makes it the
 * page DataContext and switches the first spinner to decimal input stepping by 0.1. For the two
 * temperature items the second spinner is hidden. Hiding only detaches contexts, and advanced hide
 * resets the supplied item.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for FunctionSignalsWithTwoDoubleRange.xaml
    /// </summary>
    public partial class FunctionSignalsWithTwoDoubleRange : WizardStepPage
    {

        public FunctionSignalsWithTwoDoubleRange(FunctionItemSignalWithFourDoubleRange fiSignal, BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FISignalWithRanges = fiSignal;
            AddFunctionItem(FISignalWithRanges);
        }

        /// <summary>
        /// Base constructor that the others chain to; a null header falls back to the "Analogue"
        /// string key.
        /// </summary>
        public FunctionSignalsWithTwoDoubleRange(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Analogue");
            IsCollapsable = isCollapsable;
        }

        public FunctionSignalsWithTwoDoubleRange(FunctionItemSignalTemperature functionItemSignalTemperature,
            BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FItemSignalTemperature = functionItemSignalTemperature;
            AddFunctionItem(FItemSignalTemperature);
        }

        public FunctionSignalsWithTwoDoubleRange(FunctionItemSignalTemperatureSystem functionItemSignalTemperatureSystem,
            BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FItemSignalTemperatureSystem = functionItemSignalTemperatureSystem;
            AddFunctionItem(FItemSignalTemperatureSystem);
        }

        #region Properties

        private FunctionItemSignalWithFourDoubleRange FISignalWithRanges { get; set; }
        private FunctionItemSignalTemperature FItemSignalTemperature { get; set; }
        private FunctionItemSignalTemperatureSystem FItemSignalTemperatureSystem { get; set; }

        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // The four-double-range item keeps both spinners visible, and only the first is
            // switched to decimal input.
            if (FISignalWithRanges != null)
            {
                uwpSignals.CurrentFunctionItem = FISignalWithRanges;
                DataContext = FISignalWithRanges;
                spinRangeOne.IsFloatValue = true;
                spinRangeOne.Increment = 0.1M;
            }
            else if (FItemSignalTemperature != null)
            {
                uwpSignals.CurrentFunctionItem = FItemSignalTemperature;
                spinRangeOne.IsFloatValue = true;
                spinRangeOne.Increment = 0.1M;
                DataContext = FItemSignalTemperature;
                // Hidden rather than Collapsed, so the layout keeps the second spinner's space;
                // nothing here makes it Visible again, and an instance always takes the same
                // branch because only one item is ever set.
                spinRangeTwo.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (FItemSignalTemperatureSystem != null)
            {
                uwpSignals.CurrentFunctionItem = FItemSignalTemperatureSystem;
                spinRangeOne.IsFloatValue = true;
                spinRangeOne.Increment = 0.1M;
                DataContext = FItemSignalTemperatureSystem;
                spinRangeTwo.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        protected override void OnBeforeHide()
        {
            // Clears the header, selector and page DataContext so the hidden page no longer points
            // at the model; no values are copied back here.
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Resets whichever item this instance was built with; the other two stay null and are
            // skipped.
            if (FISignalWithRanges != null)
            {
                FISignalWithRanges.Reset();
            }

            if (FItemSignalTemperature != null)
            {
                FItemSignalTemperature.Reset();
            }

            if (FItemSignalTemperatureSystem != null)
            {
                FItemSignalTemperatureSystem.Reset();
            }
        }
        #endregion
    }
}
