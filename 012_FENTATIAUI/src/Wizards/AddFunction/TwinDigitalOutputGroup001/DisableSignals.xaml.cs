/*
 * A wizard step page that shows one signal function item in the signals control, with a header
 * bound to the wizard view model. The header-only constructor builds the UI and sets the step name
 * and collapse flag; the signal constructor chains to it, registers the item through
 * AddFunctionItem and can hide the options tab. Both controls are attached in OnBeforeShow and
 * detached in OnBeforeHide, the item is reset by OnBeforeAdvancedHide, and OnDispose drops the
 * item and clears the bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;


namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001
{
    /// <summary>
    /// Interaction logic for DisableSignals.xaml
    /// </summary>
    public partial class DisableSignals : WizardStepPage
    {
        #region Constants

        #endregion

        #region Fields
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DisableSignals"/> class.
        /// </summary>
        /// <param name="fiSignal">The signal function item.</param>
        /// <param name="header">The step header.</param>
        /// <param name="collapsable">Whether the step is collapsable.</param>
        /// <param name="collapsTabOptions">Whether the options tab is collapsed.</param>
        public DisableSignals(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {
            // This runs after the chained constructor, so InitializeComponent has already created
            // uwpSignals by the time its options tab is collapsed below.
            this.FISignal = fiSignal;
            this.AddFunctionItem(this.FISignal);
            
            if (collapsTabOptions)
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
        }

        public DisableSignals(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Data is attached only while the step is visible; OnBeforeHide sets both back to null, so
        /// hidden steps keep no link to the view model or item.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
        }

        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        /// <summary>
        /// Puts the signal item back through its own Reset when the advanced part of the wizard is
        /// hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }

        /// <summary>
        /// The control loses the item before the field is cleared, then every binding on the header
        /// and signals controls is removed.
        /// </summary>
        protected override void OnDispose()
        {
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion
    }
}
