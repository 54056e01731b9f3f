/*
 * Provides a wizard step page that shows and edits the controlled outputs of a dimmer sequence
 * function item. The constructor hands the item to the base page. OnBeforeShow binds the header to
 * the wizard view model, and the signal grid and two yes/no controls to the item. OnBeforeHide
 * unbinds them, and OnBeforeAdvancedHide resets the item.
 */
using System.Windows.Controls;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.DimmerSequence001
{
    /// <summary>
    /// page for sequence states of functions
    /// </summary>
    /// <seealso cref="WizardStepPage" />
    public partial class Step_Functions : FENTATIA.UI.Core.Wizards.WizardStepPage
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Step_Functions"/> class.
        /// </summary>
        /// <param name="functionItemSignal">The function item signal.</param>
        /// <param name="header">The header.</param>
        public Step_Functions(FunctionItemSignalSequenceControlledOutput functionItemSignal, BaseKey header)
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = header;
            FunctionItemSignal = functionItemSignal;

            // Registers the item with the base wizard page right after building it.
            base.AddFunctionItem(FunctionItemSignal);
        }
        #endregion

        #region properties
        private FunctionItemSignalSequenceControlledOutput FunctionItemSignal { get; set; }

        /// <summary>
        /// Gets the page view model.
        /// </summary>
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        /// <summary>
        /// Gets the specifc function view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            // Throws InvalidCastException if the wizard's view model is not this folder's
            // FnViewModel.
            get { return (FnViewModel)IWizardViewModel; }
        }
        #endregion


        #region on Wizard events
        protected override void OnBeforeShow()
        {
			// Picks the sequence column layout for the signal grid each time the page is shown.
			uwpSignals.ColumnsOption = Controls.UWPSignalGrid.ColumnsOptions.Sequence;

            uwpHeader.DataContext = WizardViewModel;
            uwpSignals.CurrentFunctionItem = FunctionItemSignal;
                        
            // Both yes/no controls bind to the same function item.
            ynRecycle.DataContext = ynReset.DataContext = FunctionItemSignal;
        }

        protected override void OnBeforeHide()
        {                        
            // Unbinds the controls so they stay detached from the item until the next OnBeforeShow
            // binds them again.
            uwpHeader.DataContext         = null;
            uwpSignals.CurrentFunctionItem = null;
            ynRecycle.DataContext = ynReset.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Puts the function item back in its reset state when the page leaves through the
            // advanced hide.
            FunctionItemSignal.Reset();
        }

       protected override void OnLocalizePage()
       {
            // Localization replaces the step name with the controlled outputs key, so the header
            // passed to the constructor only holds until then.
            UIStepName = FENTATIA.Localization.Keys.Wizards.CommonEntries.ControlledOutputs;
       }
        #endregion
    }
}
