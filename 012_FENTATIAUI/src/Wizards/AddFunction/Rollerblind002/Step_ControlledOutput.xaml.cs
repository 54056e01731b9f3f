/*
 * Shows one wizard step for a rollerblind controlled-output item: a signal grid, an options grid
 * bound to the item, and a header bound to the wizard view model. While the page is visible it
 * listens to the item's IsSequence value and switches the grid between Standard and Ordinal
 * columns. OnBeforeShow attaches that listener and the bindings, OnBeforeHide detaches them, and
 * OnBeforeAdvancedHide resets the item.
 */
using System.ComponentModel;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    /// <summary>
    /// Interaction logic for Step_ControlledOutput.xaml
    /// </summary>
    public partial class Step_ControlledOutput : WizardStepPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Step_ControlledOutput(FunctionItemSignalRollerblindControlledOutput functionItemSignal, Localization.Keys.BaseKey header)
        {
            InitializeComponent();
            this.UIStepName = header;
            FunctionItemRollerblindOutOptions = functionItemSignal;
            AddFunctionItem(FunctionItemRollerblindOutOptions);
            IsCollapsable = false;
        }

        /// <summary>
        /// identifica l'oggetto corrente all'interno della FuntionItem  
        /// </summary>
        private FunctionItemSignalRollerblindControlledOutput FunctionItemRollerblindOutOptions { get; set; }


        protected override void OnBeforeShow()
        {
            // The handler is subscribed on every show and removed in OnBeforeHide, so repeated
            // show/hide cycles never stack handlers. The column option is also set once here
            // because the event only reports later changes.
            this.FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged += IsSequence_PropertyChanged;
            if (!this.FunctionItemRollerblindOutOptions.IsSequence.CurrentValue)
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Standard;
            }
            else
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Ordinal;
            }
            this.uwpSignals.CurrentFunctionItem = FunctionItemRollerblindOutOptions;
            this.uwpHeader.DataContext = IWizardViewModel;
            this.grdOutputOptions.DataContext = FunctionItemRollerblindOutOptions;
        }

        /// <summary>
        /// Manage ordinal / standard length
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsSequence_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same mapping as on show: false gives Standard columns and true gives Ordinal.
            if (!this.FunctionItemRollerblindOutOptions.IsSequence.CurrentValue)
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Standard;
            }
            else
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Ordinal;
            }
        }

        protected override void OnBeforeHide()
        {
            this.FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged -= IsSequence_PropertyChanged;
            // After unsubscribing, the grid's item and both DataContexts are cleared, so the
            // hidden page keeps no binding to the item.
            this.uwpSignals.CurrentFunctionItem = null;
            this.grdOutputOptions.DataContext = null;
            this.uwpHeader.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FunctionItemRollerblindOutOptions.Reset();
        }
    }
}
