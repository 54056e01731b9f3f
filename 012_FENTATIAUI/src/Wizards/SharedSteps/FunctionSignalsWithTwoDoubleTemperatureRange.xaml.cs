/*
 * Wizard step page for the same three analogue item types as the two-double-range step, but a
 * four-double-range item is shown through two range controls, ccfcRangeOne and ccfcRangeTwo. Each
 * control gets RangeOne or RangeTwo as its DataContext and is collapsed when the item reports that
 * range as disabled. The temperature and temperature-system items go to the signal selector and
 * become the page DataContext instead. Contexts set on show are cleared on hide, and advanced hide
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
    /// Interaction logic for FunctionSignalsWithTwoDoubleTemperatureRange.xaml
    /// </summary>
    public partial class FunctionSignalsWithTwoDoubleTemperatureRange : WizardStepPage
    {

        /// <summary>
        /// Only this item type drives the per-range controls in OnBeforeShow.
        /// </summary>
        public FunctionSignalsWithTwoDoubleTemperatureRange(FunctionItemSignalWithFourDoubleRange fiSignal, BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FISignalWithRanges = fiSignal;
            AddFunctionItem(FISignalWithRanges);
        }

        /// <summary>
        /// Base constructor that the others chain to; a null header falls back to the "Analogue"
        /// string key.
        /// </summary>
        public FunctionSignalsWithTwoDoubleTemperatureRange(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header ?? new BaseStringKey("Analogue");
            IsCollapsable = isCollapsable;
        }

        public FunctionSignalsWithTwoDoubleTemperatureRange(FunctionItemSignalTemperature functionItemSignalTemperature,
            BaseKey header = null, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FItemSignalTemperature = functionItemSignalTemperature;
            AddFunctionItem(FItemSignalTemperature);
        }

        public FunctionSignalsWithTwoDoubleTemperatureRange(FunctionItemSignalTemperatureSystem functionItemSignalTemperatureSystem,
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

            // Each constructor sets at most one item, so at most one branch runs; with the
            // header-only constructor none runs and only the header is bound.
            if (FISignalWithRanges != null)
            {
                uwpSignals.CurrentFunctionItem = FISignalWithRanges;

                // The page DataContext is not set in this branch; each range control gets its own
                // range instead, and a disabled range is Collapsed so it takes no layout space.
                if (FISignalWithRanges.IsRangeOneEnabled)
                {
                    ccfcRangeOne.DataContext = FISignalWithRanges.RangeOne;
                    ccfcRangeOne.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ccfcRangeOne.Visibility = System.Windows.Visibility.Collapsed;
                }

                if (FISignalWithRanges.IsRangeTwoEnabled)
                {
                    ccfcRangeTwo.DataContext = FISignalWithRanges.RangeTwo;
                    ccfcRangeTwo.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ccfcRangeTwo.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else if (FItemSignalTemperature != null)
            {
                // The temperature items do not use the range controls and bind through the page
                // DataContext.
                uwpSignals.CurrentFunctionItem = FItemSignalTemperature;
                DataContext = FItemSignalTemperature;
            }
            else if (FItemSignalTemperatureSystem != null)
            {
                uwpSignals.CurrentFunctionItem = FItemSignalTemperatureSystem;
                DataContext = FItemSignalTemperatureSystem;
            }
        }



        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            // ClearValue removes the locally set DataContext so each control goes back to the
            // inherited value, rather than keeping an explicit null as an assignment would.
            ccfcRangeOne.ClearValue(System.Windows.FrameworkElement.DataContextProperty);
            ccfcRangeTwo.ClearValue(System.Windows.FrameworkElement.DataContextProperty);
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
