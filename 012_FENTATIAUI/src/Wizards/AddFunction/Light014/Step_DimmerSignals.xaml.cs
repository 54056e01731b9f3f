/*
 * Wizard page for the Light014 function where the dimmer signals are chosen. While the page is
 * shown, the signal control ignores the Delete key and edits the item passed to the constructor.
 * On hiding, both of those are undone. Scenario 5 and scenario 6 of the function are then reset
 * unless the outputs consume a signal whose first provider has one fixed part number. Scenario5_6
 * uses that same test to decide whether its signal list is shown.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Core;
using NLog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light014
{
    /// <summary>
    /// Interaction logic for Step_DimmerSignals.xaml
    /// </summary>
    public partial class Step_DimmerSignals : WizardStepPage
    {
        #region Contructors

        /// <summary>
        /// Chains to the header constructor so the controls exist before the item is registered and
        /// the options tab is hidden.
        /// </summary>
        public Step_DimmerSignals(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
            if (collapsTabOptions)
            {
                uwpSignals.optionsTab.Visibility = Visibility.Hidden;
            }
        }

        public Step_DimmerSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties

        private FunctionItemSignal FISignal { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Method executed before the page is shown to the user 
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // Set before the item is attached and cleared again in OnBeforeHide, so the flag
            // applies only while this page is visible.
            uwpSignals.IgnoreDeleteKey = true;
            uwpSignals.CurrentFunctionItem = FISignal;
        }

        /// <summary>
        /// Method executed before the page is hidden for the user 
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpSignals.IgnoreDeleteKey = false;
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            // Runs after the controls are detached, so the scenario reset depends on the outputs
            // as this page left them.
            UpdateSignalAndLayout();
        }

        void UpdateSignalAndLayout()
        {
            // Example: a count of 2 with a different part number makes the second test true, so
            // both scenarios are reset. A count of 0 resets them without reading the part number,
            // because || stops at the first true test.
            if (WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() <= 0
                || WizardViewModel.CurrentFunction.Outputs.GetFirstSignalProviderPartNumber() != "G42484134")
            {
                WizardViewModel.CurrentFunction.Scenario5.Reset();
                WizardViewModel.CurrentFunction.Scenario6.Reset();
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only this hook resets the page's own signal item; hiding the page only resets the
            // scenarios.
            FISignal.Reset();
        }

        /// <summary>
        /// Dispose usercontrol to release all bindings
        /// </summary>
        protected override void OnDispose()
        {
            uwpSignals.CurrentFunctionItem = null;
            FISignal = null;

            //dispose user controls
            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)IWizardViewModel;
            }
        }

        #endregion
    }
}
