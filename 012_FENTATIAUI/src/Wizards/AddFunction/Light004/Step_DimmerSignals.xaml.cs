/*
 * Wizard page for picking the signal of a FunctionItemSignal, with the available signals narrowed
 * by the glass switch already chosen for the function. When the glass switch item has a consumed
 * signal, the page turns the wireless-network filter on. For a non-wireless switch module it also
 * limits choices to the network owned by that module's sub master. With no consumed signal, both
 * filters are cleared. Hiding detaches the header and signal panel, and disposing also clears
 * their bindings.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using System.Windows;
using System.Windows.Data;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaction logic for Step_DimmerSignals.xaml
    /// </summary>
    public partial class Step_DimmerSignals : WizardStepPage
    {
        #region Constructors
        /// <summary>
        /// Builds the page through the header constructor, then registers the item. When
        /// collapsTabOptions is true, the options tab of the signal panel is hidden.
        /// </summary>
        public Step_DimmerSignals(
            FunctionItemSignal fiSignal,
            BaseKey header,
            bool collapsable = false,
            bool collapsTabOptions = false)
            : 
            this(header, collapsable)
        {
            this.FISignal = fiSignal;
            AddFunctionItem(FISignal);

            if (collapsTabOptions == true)
            {
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        public Step_DimmerSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            this.UIStepName = header;
            this.IsCollapsable = isCollapsable; 
        }
        #endregion
        
        #region Overridden methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            FunctionItemSignal glassSwitch = WizardViewModel.CurrentFunction.GlassSwitchInterface;

            if (glassSwitch.ConsumedSignalsCount() > 0)
            {
                uwpSignals.CurrentFunctionItem = FISignal;
            }

            if (glassSwitch.ConsumedSignalsCount() > 0)
            { 
                // Only the first consumed signal of the glass switch decides the network filter.
                ConsumedSignalObject c = glassSwitch.ConsumedSignals()[0];

                ISignal sigSwitch = (base.Installation[c.SignalId] as ISignal);

                this.FISignal.SignalsToFilter.ForceWirelessNetwork = true;

                // If the id doesn't resolve to an ISignal, OnlyOnSpecifiedNetwork keeps whatever
                // value it had before.
                if (sigSwitch != null)
                {
                    if (!sigSwitch.Provider.PartNumber.IsWirelessModule())
                    { 
                        this.FISignal.SignalsToFilter.OnlyOnSpecifiedNetwork = ((Model.Interfaces.IModule)sigSwitch.Provider).GetNetwork().SubMaster.OwnedNetwork;
                    }
                    else
                    {
                        this.FISignal.SignalsToFilter.OnlyOnSpecifiedNetwork = null;
                    }
                }
            }
            else
            {
                this.FISignal.SignalsToFilter.ForceWirelessNetwork = null;
                this.FISignal.SignalsToFilter.OnlyOnSpecifiedNetwork = null;
            }

            // In both branches the item is handed to the signal panel after the filter has been
            // set up.
            uwpSignals.CurrentFunctionItem = FISignal;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// On the advanced-hide path the item is reset.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FISignal.Reset();
        }

        protected override void OnDispose()
        {
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }
        #endregion
        
        #region Private properties
        private FnViewModel WizardViewModel { get { return (FnViewModel)this.IWizardViewModel; } }
        private FunctionItemSignal FISignal { get; set; }
        #endregion
    }
}
