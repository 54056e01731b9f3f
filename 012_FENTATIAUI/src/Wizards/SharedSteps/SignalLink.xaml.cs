/*
 * Wizard step page that shows the signal editor uwpSignals for one FunctionItemSignal, under a
 * header bound to the wizard view model. The signal constructor chains to the header constructor,
 * so the XAML is loaded before the signal is stored and before the options tab can be collapsed.
 * Show hands the signal to the editor and hide detaches it. Only the advanced hide resets the
 * signal, and disposal drops the signal and clears the bindings of both controls.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using System.Windows;
using System.Windows.Data;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for SignalLink.xaml
    /// </summary>
    public partial class SignalLink : WizardStepPage
    {
        #region INIT

        public SignalLink(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            : this(header, collapsable)
        {
            FiSignal = fiSignal;

            AddFunctionItem(FiSignal);

            if (collapsTabOptions)
            {
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        public SignalLink(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion  INIT


        #region PROPERTIES

        private FunctionItemSignal FiSignal { get; set; }
        #endregion  PROPERTIES


        #region EVENT METHODS

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FiSignal;
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// FiSignal is set only by the signal constructor, so on a page built with the header-only
        /// constructor it is null here.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FiSignal.Reset();
        }

        protected override void OnDispose()
        {
            this.uwpSignals.CurrentFunctionItem = null;
            this.FiSignal = null;
            BindingOperations.ClearAllBindings(this.uwpHeader);
            BindingOperations.ClearAllBindings(this.uwpSignals);
        }
        #endregion EVENT METHODS
    }
}
