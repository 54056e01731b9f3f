/*
 * Wizard step page for the on/off settings of a heating temperature function, backed by a signal
 * item, a temperature item and an activate/deactivate range item. The first constructor chains to
 * the second, which runs InitializeComponent and sets the step name and collapsibility, then
 * stores and registers all three items. OnBeforeShow binds the always-active radio button, the
 * antifreeze editor, the header and the signals panel; OnBeforeHide undoes each of these.
 * OnDispose drops the item references and clears the remaining bindings on the four controls.
 */
using FENTATIA.Localization.Keys;

using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

using FENTATIA.UI.Core.Wizards;

using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureSystemHeat002
{
    /// <summary>
    /// Interaction logic for OnOffControl.xaml
    /// </summary>
    public partial class OnOffControl : WizardStepPage
    {
        #region Constructor

        /// <summary>
        /// Chaining to this(header, collapsable) runs InitializeComponent first, so uwpSignals
        /// exists before its options tab may be collapsed.
        /// </summary>
        public OnOffControl(FunctionItemSignal            fiSignal,
                            FunctionItemSignalTemperature fisgnTemp,
                            FunctionItemSignalWithFourDoubleRange activateDeactivate,
                            BaseKey header,
                            bool collapsable = false,
                            bool collapsTabOptions = false) : this(header, collapsable)
        {
            FISignal               = fiSignal;
            FISignalTemperature    = fisgnTemp;
            FIActivateDeactivate   = activateDeactivate;
            
            // The three items are registered in this order: signal, temperature,
            // activate/deactivate.
            AddFunctionItem(FISignal);
            AddFunctionItem(FISignalTemperature);
            AddFunctionItem(FIActivateDeactivate);
            

            // The options tab is collapsed only when collapsTabOptions is true; otherwise it keeps
            // its XAML visibility.
            if ( collapsTabOptions )
            {
                this.uwpSignals.optionsTab.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        public OnOffControl(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName     = header;
            IsCollapsable  = isCollapsable;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Binds this wizard step controls to their data contexts
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.rbSysFunAlwaysActive.DataContext = FISignalTemperature;
            // The antifreeze editor binds to RangeOne of the activate/deactivate item rather than
            // to the item itself.
            this.ccfcAntifreeze.DataContext       = FIActivateDeactivate.RangeOne;

            this.uwpHeader.DataContext  = IWizardViewModel;
            // The signals panel receives its item through CurrentFunctionItem instead of a
            // DataContext.
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        /// <summary>
        /// Unbinds all the data bound controls
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Mirrors OnBeforeShow so no control keeps a data context while the step is hidden.
            this.rbSysFunAlwaysActive.DataContext = null;
            this.ccfcAntifreeze.DataContext       = null;

            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only the signal item is reset; the temperature and range items keep their values.
            this.FISignal.Reset();
        }

        /// <summary>
        /// Nullifies all the data bound controls
        /// </summary>
        protected override void OnDispose()
        {
            // The panel's item is cleared before the property is nulled, so the panel does not
            // keep the dropped item.
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal                       = null;

            this.FIActivateDeactivate           = null;
            this.FISignalTemperature            = null;

            // Removes bindings still set on the four bound controls after the item references have
            // been dropped.
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpSignals);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.rbSysFunAlwaysActive);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.ccfcAntifreeze);
        }
        #endregion

        #region Private Properties

        private FunctionItemSignalTemperature FISignalTemperature { get; set; }

        private FunctionItemSignalWithFourDoubleRange FIActivateDeactivate { get; set; }

        private FunctionItemSignal FISignal { get; set; }

 
        #endregion
    }
}
