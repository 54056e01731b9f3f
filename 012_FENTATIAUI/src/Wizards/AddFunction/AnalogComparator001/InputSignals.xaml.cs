/*
 * A wizard step page that shows one input-signal item in the uwpSignals control and, when the user
 * leaves it, adapts the comparator's two reference ranges to the measure unit of the first
 * consumed input. The short constructor loads the XAML and sets the header, and the long one
 * chains to it and then registers the item. OnBeforeShow binds the header to the wizard view model
 * and hands the item to the control. OnBeforeHide detaches both and then recomputes the ranges,
 * which reads the wizard view model through IWizardViewModel. OnDispose drops the item and clears
 * bindings on both controls.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.AnalogComparator001
{
    /// <summary>
    /// Interaction logic for InputSignals
    /// </summary>
    public partial class InputSignals : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// The chained constructor runs first, so InitializeComponent has created uwpSignals before
        /// its options tab is collapsed below.
        /// </summary>
        public InputSignals(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            : this (header, collapsable)
        {
            this.FISignal = fiSignal;

            base.AddFunctionItem(this.FISignal);
            if (collapsTabOptions)
            {
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSignals"/> class.
        /// </summary>
        public InputSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Private properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Protected methods

        /// <summary>
        /// Called when [before show].
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        /// <summary>
        /// Called when [before hide].
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            // Runs after the control has let go of the item, using whatever inputs the user picked
            // on this page.
            this.UpdateMeasureUnitsParameter();
        }

        /// <summary>
        /// Update the MeasureUnits parameter when the current measure unit is changed
        /// </summary>
        private void UpdateMeasureUnitsParameter()
        {
            // Only a null view model is skipped; the cast in WizardViewModel throws
            // InvalidCastException if IWizardViewModel is some other type.
            if(this.WizardViewModel != null)
            {
                var count = this.WizardViewModel.CurrentFunction.InputsSignals.ConsumedSignalsCount();
                // With no consumed inputs the else branch falls back to Fahrenheit as the unit.
                if (count > 0)
                {
                    // Only the first consumed signal decides the unit, and any others are ignored.
                    // If that entry is null, neither range is changed at all.
                    var measurementId = this.WizardViewModel.CurrentFunction.InputsSignals.ConsumedSignals()[0];
                    if (measurementId != null)
                    {
                        var oldMaxValue = measurementId.GetMeasureUnit().SetMaxValueForCurrentMeasureUnit(false);
                        var oldMinValue = measurementId.GetMeasureUnit().SetMinValueForCurrentMeasureUnit(false);

                        // The clamp bounds are fixed at -100000 to 100000 whatever the unit: a
                        // RangeOne value of 150000 becomes 100000, and -200000 becomes -100000.
                        oldMaxValue = 100000;
                        oldMinValue = -100000;
                        //Set the max and min allowed with the values of oldMaX and MinValue measurements 
                        if (this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue > oldMaxValue)
                        {
                            this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue = oldMaxValue;
                        }

                        if (this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue < oldMinValue)
                        {
                            this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue = oldMinValue;
                        }

                        // RangeTree gets the same clamp as RangeOne.
                        if (this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue > oldMaxValue)
                        {
                            this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue = oldMaxValue;
                        }

                        if (this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue < oldMinValue)
                        {
                            this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue = oldMinValue;
                        }

                        // Both ranges share the unit taken from the signal; the chained assignment
                        // sets RangeTree first and then RangeOne to the same value.
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.MeasureUnit = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MeasureUnit = measurementId.GetMeasureUnit();

                        // The limits are set after clamping, so the current values already lie
                        // inside them when they change.
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.MinValue = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MinValue = -100000;
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.MaxValue = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MaxValue = 100000;

                        // The data format follows the measure unit, so both ranges format their
                        // values the same way as the input signal.
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.ParameterDataFormat = this.WizardViewModel.CurrentFunction.Reference.RangeTree.ParameterDataFormat = measurementId.GetMeasureUnit().ManageDatatypeByMeasureUnit();
                    }
                }
                else
                {
                    // Fallback path when no input is consumed: it runs the same clamp, limit and
                    // format steps as above, with Fahrenheit as the unit.
                    var oldMaxValue = MeasureUnits.Fahrenheit.SetMaxValueForCurrentMeasureUnit(false);
                    var oldMinValue = MeasureUnits.Fahrenheit.SetMinValueForCurrentMeasureUnit(false);

                    oldMaxValue = 100000;
                    oldMinValue = -100000;
                    //Set the max and min allowed with the values of oldMaX and MinValue measurements 
                    if (this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue > oldMaxValue)
                    {
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue = oldMaxValue;
                    }

                    if (this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue < oldMinValue)
                    {
                        this.WizardViewModel.CurrentFunction.Reference.RangeOne.CurrentValue = oldMinValue;
                    }

                    if (this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue > oldMaxValue)
                    {
                        this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue = oldMaxValue;
                    }

                    if (this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue < oldMinValue)
                    {
                        this.WizardViewModel.CurrentFunction.Reference.RangeTree.CurrentValue = oldMinValue;
                    }

                    // Both ranges take Fahrenheit, so values entered without an input still carry
                    // a unit.
                    this.WizardViewModel.CurrentFunction.Reference.RangeOne.MeasureUnit = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MeasureUnit = MeasureUnits.Fahrenheit;

                    this.WizardViewModel.CurrentFunction.Reference.RangeOne.MinValue = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MinValue = -100000;
                    this.WizardViewModel.CurrentFunction.Reference.RangeOne.MaxValue = this.WizardViewModel.CurrentFunction.Reference.RangeTree.MaxValue = 100000;

                    this.WizardViewModel.CurrentFunction.Reference.RangeOne.ParameterDataFormat = this.WizardViewModel.CurrentFunction.Reference.RangeTree.ParameterDataFormat = MeasureUnits.Fahrenheit.ManageDatatypeByMeasureUnit();
                }
            }
        }

        /// <summary>
        /// Called when current detail page is changed.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Resets the signal item when the advanced detail page changes.
            this.FISignal.Reset();
        }

        protected override void OnDispose()
        {
            // The control is detached before the item reference is dropped.
            uwpSignals.CurrentFunctionItem = null;
            FISignal = null;

            // Clearing the bindings releases the data sources that the header and signals control
            // were bound to.
            System.Windows.Data.BindingOperations.ClearAllBindings(uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Typed view of the shared wizard view model, cast on every access.
        /// </summary>
        private FnViewModel WizardViewModel { get { return (FnViewModel)IWizardViewModel; } }

        #endregion
    }
}
