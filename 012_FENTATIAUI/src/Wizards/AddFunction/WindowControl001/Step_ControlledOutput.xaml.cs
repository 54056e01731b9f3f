/*
 * Wizard page that edits a rollerblind controlled-output function item, showing its signals in a
 * grid and its options in a panel. OnBeforeShow subscribes to the item's IsSequence change and
 * binds the header, grid and options panel; OnBeforeHide undoes each of these steps, so every show
 * must be paired with a hide or the handler is attached more than once. The grid's column layout
 * follows IsSequence: Standard when it is false, Ordinal otherwise. OnBeforeAdvancedHide resets
 * the item.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.Windows;

namespace FENTATIA.UI.Wizards.AddFunction.WindowControl001
{
    /// <summary>
    /// Interaction logic for Step_ControlledOutput.xaml
    /// </summary>
    public partial class Step_ControlledOutput : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// Registers the item with the page through AddFunctionItem and makes the page
        /// non-collapsable whatever the caller wants.
        /// </summary>
        public Step_ControlledOutput(FunctionItemSignalRollerblindControlledOutput functionItemSignal, Localization.Keys.BaseKey header)
        {
            InitializeComponent();
            UIStepName = header;
            FunctionItemRollerblindOutOptions = functionItemSignal;
            AddFunctionItem(FunctionItemRollerblindOutOptions);
            IsCollapsable = false;
        }

        #endregion Constructors

        #region Properties

        private FunctionItemSignalRollerblindControlledOutput FunctionItemRollerblindOutOptions { get; set; }

        #endregion Properties

        #region Public methods

        protected override void OnBeforeShow()
        {
            FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged += IsSequence_PropertyChanged;

            // Only a value equal to false selects Standard columns; every other value selects
            // Ordinal, the same rule the change handler applies.
            if (FunctionItemRollerblindOutOptions.IsSequence.CurrentValue == false)
            {
                uwpSignals.ColumnsOption = Controls.UWPSignalGrid.ColumnsOptions.Standard;
            }
            else
            {
                uwpSignals.ColumnsOption = Controls.UWPSignalGrid.ColumnsOptions.Ordinal;
            }

            uwpSignals.CurrentFunctionItem = FunctionItemRollerblindOutOptions;
            uwpHeader.DataContext = IWizardViewModel;
            grdOutputOptions.DataContext = FunctionItemRollerblindOutOptions;
        }

        /// <summary>
        /// Re-applies the column rule whenever IsSequence raises PropertyChanged, whatever property
        /// name the event carries, so the grid follows changes made while the page is visible.
        /// </summary>
        private void IsSequence_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (FunctionItemRollerblindOutOptions.IsSequence.CurrentValue == false)
            {
                uwpSignals.ColumnsOption = Controls.UWPSignalGrid.ColumnsOptions.Standard;
            }
            else
            {
                uwpSignals.ColumnsOption = Controls.UWPSignalGrid.ColumnsOptions.Ordinal;
            }
        }

        /// <summary>
        /// Removing the handler balances the += in OnBeforeShow, and clearing the contexts detaches
        /// the grid and panels from the item while the page is hidden.
        /// </summary>
        protected override void OnBeforeHide()
        {
            FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged -= IsSequence_PropertyChanged;

            uwpSignals.CurrentFunctionItem = null;
            uwpHeader.DataContext = null;
            grdOutputOptions.DataContext = null;
        }

        /// <summary>
        /// Reset is applied to the whole item, so every option on this page returns to its reset
        /// state.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FunctionItemRollerblindOutOptions.Reset();
        }

        #endregion Public methods
    }
}
