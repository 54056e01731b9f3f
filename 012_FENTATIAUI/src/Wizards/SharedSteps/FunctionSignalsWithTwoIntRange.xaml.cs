/*
 * Wizard step page for one of two signal items. The first is a FunctionItemSignalWithTwoIntRange;
 * the second is a FunctionItemSignalTemperature, which reuses the page with a single decimal spin
 * editor. Each item constructor chains to the header constructor and registers its item, so at
 * most one item is ever set. Showing the page binds the header to the wizard view model, and the
 * page and uwpSignals to the item. Hiding clears all three, and an advanced hide resets whichever
 * item exists.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    ///     Interaction logic for FunctionSignalsWithTwoIntRange.xaml
    /// </summary>
    public partial class FunctionSignalsWithTwoIntRange : WizardStepPage
    {
        #region Constructor

        public FunctionSignalsWithTwoIntRange( FunctionItemSignalWithTwoIntRange fiSignal, BaseKey header = null, bool isCollapsable = true ) : this( header, isCollapsable )
        {
            FISignalWithRanges = fiSignal;

            AddFunctionItem( FISignalWithRanges );
        }

        public FunctionSignalsWithTwoIntRange( BaseKey header = null, bool isCollapsable = true )
        {
            InitializeComponent();

            // Defaults to the "Enable" key and, through the parameter default, to a collapsible
            // step.
            UIStepName = header ?? new BaseStringKey("Enable");

            IsCollapsable = isCollapsable;
        }

        public FunctionSignalsWithTwoIntRange( FunctionItemSignalTemperature functionItemSignalTemperature, BaseKey header = null, bool isCollapsable = true ) : this( header, isCollapsable )
        {
            FItemSignalTemperature = functionItemSignalTemperature;

            AddFunctionItem( FItemSignalTemperature );
        }

        #endregion

        #region Properties

        private FunctionItemSignalWithTwoIntRange FISignalWithRanges { get; set; }

        private FunctionItemSignalTemperature FItemSignalTemperature { get; set; }

        #endregion

        #region Events

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // The range item takes precedence and returns early, leaving both spin editors as the
            // XAML defines them; with neither item only the header is bound.
            if( FISignalWithRanges != null )
            {
                DataContext = FISignalWithRanges;

                uwpSignals.CurrentFunctionItem = FISignalWithRanges;

                return;
            }

            // In Case Temperature is used
            if( FItemSignalTemperature != null )
            {
                // For temperature the first spin editor takes decimal values in steps of 0.1, and
                // the second is collapsed.
                spinRangeOne.IsFloatValue = true;
                spinRangeOne.Increment = 0.1m;

                uwpSignals.CurrentFunctionItem = FItemSignalTemperature;
                DataContext = FItemSignalTemperature;
                spinRangeTwo.Visibility = Visibility.Collapsed;
            }
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;

            uwpSignals.CurrentFunctionItem = null;

            DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            if (FISignalWithRanges != null)
            {
                FISignalWithRanges.Reset();
            }

            if (FItemSignalTemperature != null)
            {
                FItemSignalTemperature.Reset();
            }
        }

        #endregion
    }
}
