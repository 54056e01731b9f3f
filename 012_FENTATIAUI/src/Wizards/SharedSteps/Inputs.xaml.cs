/*
 * Wizard step page that edits one FunctionItemSignal under an "Inputs" header by default and
 * cannot be collapsed. The item passed in is registered with the step. On show it feeds the
 * uwpSignals editor while uwpHeader binds to the wizard view model. Hide detaches both, and an
 * advanced hide resets the item.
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
    ///     Interaction logic for Inputs.xaml
    /// </summary>
    public partial class Inputs : WizardStepPage
    {
        #region Constructor

        /// <summary>
        /// Runs the header constructor first, so the page is initialized and named before the item
        /// is registered.
        /// </summary>
        public Inputs( FunctionItemSignal fiSignal, BaseKey header = null ) : this( header )
        {
            FISignal = fiSignal;

            AddFunctionItem( FISignal );
        }

        public Inputs( BaseKey header = null )
        {
            InitializeComponent();

            UIStepName = header ?? new BaseStringKey("Inputs");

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
