/*
 * Wizard step page that edits one FunctionItemSignal under a "Feedbacks" header by default and
 * cannot be collapsed. The item given to the constructor is registered with the step. Each time
 * the page is shown, the item is bound to the uwpSignals editor and the wizard view model to
 * uwpHeader. Hiding the page unbinds both, and an advanced hide resets the item.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    ///     Interaction logic for Feedbacks.xaml
    /// </summary>
    public partial class Feedbacks : WizardStepPage
    {
        #region Constructor

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent and the step name are set
        /// before the item is registered.
        /// </summary>
        public Feedbacks( FunctionItemSignal fiSignal, BaseKey header = null ) : this( header )
        {
            FISignal = fiSignal;

            AddFunctionItem( FISignal );
        }

        public Feedbacks( BaseKey header = null )
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Feedbacks");

            IsCollapsable = false;
        }

        #endregion
        
        #region Properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Events

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            uwpSignals.CurrentFunctionItem = FISignal;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;

            uwpSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // FISignal is set only by the first constructor, so this call needs a page built with
            // a signal item.
            FISignal.Reset();
        }

        #endregion
    }
}
