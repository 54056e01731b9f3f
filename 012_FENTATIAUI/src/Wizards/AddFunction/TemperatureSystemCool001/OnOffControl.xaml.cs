/*
 * Wizard step page for the on/off settings of a cooling temperature function, backed by one signal
 * item and one temperature item. The first constructor chains to the second, which runs
 * InitializeComponent and sets the step name and collapsibility; it then stores both items and
 * registers them with the step. OnBeforeShow attaches the items and the wizard view model to the
 * controls, OnBeforeHide detaches them, and OnDispose drops the item references and clears the
 * remaining bindings.
 */
using FENTATIA.Localization.Keys;

using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

using FENTATIA.UI.Core.Wizards;

using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureSystemCool001
{
    /// <summary>
    /// Interaction logic for OnOffControl.xaml
    /// </summary>
    public partial class OnOffControl : WizardStepPage
    {
        #region Constructor

        /// <summary>
        /// Chaining to this(header, collapsable) runs InitializeComponent first, so uwpSignals
        /// already exists when its options tab is collapsed below.
        /// </summary>
        public OnOffControl(FunctionItemSignal            fiSignal,
                            FunctionItemSignalTemperature fisgnTemp,
                            BaseKey header,
                            bool collapsable = false,
                            bool collapsTabOptions = false) : this(header, collapsable)
        {
            FISignal               = fiSignal;
            FISignalTemperature    = fisgnTemp;

            // Both items are registered with the step, signal item first, then temperature item.
            AddFunctionItem(FISignal);
            AddFunctionItem(FISignalTemperature);

            // Only when collapsTabOptions is true is the options tab collapsed; otherwise it keeps
            // the visibility set in XAML.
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
            // The radio button binds against the temperature item, while the signals panel
            // receives the signal item through CurrentFunctionItem rather than a DataContext.
            this.rbSysFunAlwaysActive.DataContext = FISignalTemperature;

            this.uwpHeader.DataContext  = IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        /// <summary>
        /// Unbinds all the data bound controls
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Clears exactly what OnBeforeShow set, so a hidden step holds no data context.
            this.rbSysFunAlwaysActive.DataContext = null;

            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only the signal item is reset here; the temperature item keeps its values.
            this.FISignal.Reset();
        }

        /// <summary>
        /// Nullifies all the data bound controls
        /// </summary>
        protected override void OnDispose()
        {
            // The panel's item is cleared before the property is nulled, so the panel is not left
            // referring to the dropped item.
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal                       = null;

            this.FISignalTemperature            = null;

            // Removes any bindings still set on these three controls after their data contexts
            // were dropped.
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpSignals);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.rbSysFunAlwaysActive);
        }
        #endregion

        #region Private Properties

        private FunctionItemSignalTemperature FISignalTemperature { get; set; }
        private FunctionItemSignal FISignal { get; set; }

        #endregion
    }
}
