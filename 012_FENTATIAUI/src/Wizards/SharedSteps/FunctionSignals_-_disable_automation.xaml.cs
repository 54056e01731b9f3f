/*
 * Shows signal settings for a signal function item that has two integer ranges, as a wizard step.
 * The constructor that takes an item chains to the basic constructor, then stores the item and
 * registers it. Showing the step points the header at the wizard view model and, when an item
 * exists, gives it to the page and to the signal control. Hiding the step clears all three, and
 * hiding the advanced section resets the item.
 */
using DevExpress.Xpf.Editors;

using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for FunctionSignals_disable_automation.xaml
    /// </summary>
    public partial class FunctionSignalsDisableAutomation : WizardStepPage
    {
        public FunctionSignalsDisableAutomation(FunctionItemSignalWithTwoIntRange fiSignal, BaseKey header = null, bool isCollapsable = true)
            : this(header, isCollapsable)
        {
            FISignalWithRanges = fiSignal;

            AddFunctionItem(FISignalWithRanges);
        }


        public FunctionSignalsDisableAutomation(BaseKey header = null, bool isCollapsable = true)
        {
            InitializeComponent();
            // Without a header the step name falls back to a plain "Enable" key.
            UIStepName = header ?? new BaseStringKey("Enable");

            // Only the collapsible flag is set here; IsCollapsed is left at its default.
            IsCollapsable = isCollapsable;
        }

        #region Properties
        private FunctionItemSignalWithTwoIntRange FISignalWithRanges
        { get; set; }
        #endregion

        #region Methods
        protected override void OnBeforeShow()
        {
           
            uwpHeader.DataContext = IWizardViewModel;
            // With the parameterless constructor the item is null, so the page and the signal
            // control stay without data.
            if (FISignalWithRanges != null)
            {
                DataContext = FISignalWithRanges;
                uwpSignals.CurrentFunctionItem = FISignalWithRanges;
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
                // The guard skips the reset when no item was supplied.
                FISignalWithRanges.Reset();
            }
        }


        #endregion
    }
}
