/*
 * Code-behind of a rollerblind step that binds a controlled-output function item to a signal grid,
 * a header and an options grid. The signal grid's column layout follows the item's IsSequence
 * flag: Ordinal when the flag is true and Standard when it is false. On show, the layout is set
 * once and a change handler is attached. On hide, the handler is detached and the bindings are
 * cleared, so the layout tracks the flag only while the step is visible.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind001
{
    /// <summary>
    /// Interaction logic for Step_ControlledOutput.xaml
    /// </summary>
    public partial class Step_ControlledOutput
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionItemSignal"></param>
        /// <param name="header"></param>
        public Step_ControlledOutput(FunctionItemSignalRollerblindControlledOutput functionItemSignal,
                                     BaseKey header)
        {
            InitializeComponent();
            UIStepName = header;
            FunctionItemRollerblindOutOptions = functionItemSignal;
            // The item is registered with the step through AddFunctionItem, after it is stored in
            // the property used by every later call.
            AddFunctionItem(FunctionItemRollerblindOutOptions);
            IsCollapsable = false;
        }

        private FunctionItemSignalRollerblindControlledOutput FunctionItemRollerblindOutOptions { get; set; }

        protected override void OnBeforeShow()
        {
            // This subscription is paired with the removal in OnBeforeHide. Without that pairing,
            // each show would add another handler to the same flag.
            FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged += IsSequence_PropertyChanged;
            // The layout is set here as well, because the handler runs only when the flag changes,
            // not for its current value.
            if(!FunctionItemRollerblindOutOptions.IsSequence.CurrentValue)
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Standard;
            }
            else
            {
                this.uwpSignals.ColumnsOption = UWPSignalGrid.ColumnsOptions.Ordinal;
            }
            uwpSignals.CurrentFunctionItem = FunctionItemRollerblindOutOptions;
            uwpHeader.DataContext = IWizardViewModel;
            grdOutputOptions.DataContext = FunctionItemRollerblindOutOptions;
        }

        /// <summary>
        /// This repeats the layout choice made in OnBeforeShow, driven by the flag's current value
        /// rather than by the event arguments.
        /// </summary>
        private void IsSequence_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(!FunctionItemRollerblindOutOptions.IsSequence.CurrentValue)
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
            // The steps run in reverse of OnBeforeShow: the handler is detached first, then the
            // grid and both data contexts are released.
            FunctionItemRollerblindOutOptions.IsSequence.PropertyChanged -= IsSequence_PropertyChanged;
            uwpSignals.CurrentFunctionItem = null;
            grdOutputOptions.DataContext = null;
            uwpHeader.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Only the advanced hide resets the function item. A plain hide leaves its values in
            // place.
            FunctionItemRollerblindOutOptions.Reset();
        }
    }
}
