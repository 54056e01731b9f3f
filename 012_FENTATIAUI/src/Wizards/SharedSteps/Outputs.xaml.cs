/*
 * Wizard step page that edits one FunctionItemSignal under an "Outputs" header by default and
 * cannot be collapsed. The item passed in is registered with the step. Showing the page hands the
 * item to uwpSignals and the wizard view model to uwpHeader; hiding clears both. An advanced hide
 * resets the item.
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
    ///     Interaction logic for Outputs.xaml
    /// </summary>
    public partial class Outputs : WizardStepPage
    {
        #region Constructor

        /// <summary>
        /// Chains to the header constructor, so the page is initialized and named before the item
        /// is registered.
        /// </summary>
        public Outputs( FunctionItemSignal fiSignal, BaseKey header = null) : this( header )
        {
            FISignal = fiSignal;

            AddFunctionItem( FISignal );
        }

        public Outputs( BaseKey header = null)
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Outputs");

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
            // Only the first constructor sets FISignal, so this reset needs a page built with a
            // signal item.
            FISignal.Reset();
        }

        #endregion
    }
}
