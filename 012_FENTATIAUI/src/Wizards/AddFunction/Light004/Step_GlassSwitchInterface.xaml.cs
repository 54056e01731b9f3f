/*
 * Lets the user pick a signal for a function item, restricted to the network of the function's
 * first consumed output signal. On show, that signal is looked up in Installation. A wired
 * provider limits the filter to its sub-master's owned network, while a wireless provider, or a
 * function with no consumed outputs, clears the restriction. Hide and dispose detach the controls,
 * and an advanced hide resets the item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaktionslogik für Step_GlassSwitchInterface.xaml
    /// </summary>
    public partial class Step_GlassSwitchInterface : WizardStepPage
    {
        /// <summary>
        /// This chains to the header constructor so InitializeComponent has created uwpSignals
        /// before its options tab is collapsed.
        /// </summary>
        public Step_GlassSwitchInterface(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) 
            : this(header, collapsable)
        {
            FISignalIglass = fiSignal;
            AddFunctionItem(FISignalIglass);

            if (collapsTabOptions) uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Used alone, this constructor leaves FISignalIglass null, and OnBeforeShow then fails
        /// when it sets the filter.
        /// </summary>
        public Step_GlassSwitchInterface(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        private FunctionItemSignal FISignalIglass { get; set; }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            if (WizardViewModel.CurrentFunction.Outputs
                .ConsumedSignalsCount() > 0)
            {
                uwpSignals.CurrentFunctionItem = FISignalIglass;
            }

            //Identify the network of the first signal in the input nodes
            var inputNodes = WizardViewModel.CurrentFunction.Outputs;

            if (inputNodes.ConsumedSignalsCount() > 0)
            {
                var firstInputNode = inputNodes.ConsumedSignals()[0];
                // If the id is not found in Installation or is not an ISignal, the filter keeps
                // whatever network it held before.
                if (Installation[firstInputNode.SignalId] is FENTATIA.Model.Interfaces.ISignal firstInput)
                {
                    // For a wired provider, the provider is cast to IModule, which throws if it is
                    // not a module.
                    if (!firstInput.Provider.PartNumber.IsWirelessModule()) //Wired signal
                        FISignalIglass.SignalsToFilter.OnlyOnSpecifiedNetwork = ((Model.Interfaces.IModule)firstInput.Provider).GetNetwork().SubMaster.OwnedNetwork;
                    else
                        FISignalIglass.SignalsToFilter.OnlyOnSpecifiedNetwork = null;
                }
            }
            else
            {
                FISignalIglass.SignalsToFilter.OnlyOnSpecifiedNetwork = null;
            }

            // The item is assigned after the filter is set, so the signal control works with the
            // updated network restriction.
            uwpSignals.CurrentFunctionItem = FISignalIglass;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FISignalIglass.Reset();
        }

        protected override void OnDispose()
        {
            uwpSignals.CurrentFunctionItem = null;
            FISignalIglass = null;

            // Clearing the bindings on both controls detaches them from the view models before the
            // page is disposed.
            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
    }
}
