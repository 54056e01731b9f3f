/*
 * Wizard step that edits one signal item of a twin analogue output group and, on leaving the page,
 * fits the group's recall output range to the first consumed signal. OnBeforeShow hands FISignal
 * to the signal control and OnBeforeHide takes it back, then calls UpdateRangesForRecalcNumber.
 * That method derives new limits, clamps RecallOutputRangeMin and RecallOutputRangeMax into them,
 * stores the limits and may reset both values to the full span. With no consumed signal, the
 * limits come from the volt defaults of MeasureUnitConversionHelper instead. OnDispose releases
 * the item and the bindings.
 */
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using System.Windows.Data;
using FENTATIA.Model.Core;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model;
using FENTATIA.Common;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutputGroup001
{
    /// <summary>
    /// Interaction logic for OnOffAnalogue.xaml
    /// </summary>
    public partial class OnOffAnalogue : WizardStepPage
    {
        #region Constructors
        public OnOffAnalogue(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            :this(header, collapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);

            if (collapsTabOptions)
            {
                this.uwpSignals.optionsTab.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Used on its own, this constructor leaves FISignal null; the range update is then skipped
        /// by its null check.
        /// </summary>
        public OnOffAnalogue(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        
        #endregion Constructors

        #region Properties

        private FunctionItemSignal FISignal { get; set; }
        
        #endregion Properties

        #region Overrides

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // The signal control receives the item each time the page is shown, not once at
            // construction.
            uwpSignals.CurrentFunctionItem = FISignal;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            // Update Ranges for Recall column Input and Output based on selected MeasureUnit of consumed signal
            this.UpdateRangesForRecalcNumber();
        }

        /// <summary>
        /// Runs on every hide, so the ranges follow whatever signal the user consumed on this page.
        /// </summary>
        private void UpdateRangesForRecalcNumber()
        {
            if (this.FISignal != null)
            {
                double maxValue, minValue;
                // Only the first consumed signal sets the limits; any further ones are ignored
                // here.
                if (this.FISignal.ConsumedSignalsCount() > 0)
                {
                    // These 0..10 defaults remain only for a pulse input without analogue info,
                    // because the default branch always overwrites both values.
                    maxValue = 10d;
                    minValue = 0d;
                    switch (this.FISignal.ConsumedSignals()[0].CurrentWorkmode())
                    {
                        case SignalModalities.In_Real_Analogue_Pulse:
                            // For a counter the user-defined limits win; without analogue info the
                            // defaults above are kept.
                            maxValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo()?.Max_value_by_User ?? maxValue;
                            minValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo()?.Min_value_by_User ?? minValue;
                            break;
                        
                        // Any other workmode uses the signal's analogue Max_Value and Min_Value,
                        // or 0..100 when the signal has no analogue info.
                        default:
                            if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo() != null)
                            {
                                maxValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value;
                                minValue = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value;
                            }
                            else
                            {
                                maxValue = 100d;
                                minValue = 0d;
                            }
                            break;
                    }

                    // Each value is clamped into the new limits on its own, and nothing here keeps
                    // Min at or below Max. Example: limits 0..50 with Min 20 and Max 80 give Min
                    // 20 and Max 50.
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue > maxValue)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = maxValue;
                    }
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue < minValue)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = minValue;
                    }
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue > maxValue)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = maxValue;
                    }
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue < minValue)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = minValue;
                    }

                    // A loaded function has no limits yet (0..0); in edit mode its stored values are kept.
                    bool rangeChanged = (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue != maxValue
                        || this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue != minValue)
                        && (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue != this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue
                        || this.WizardViewModel.Modality != Modalities.Edit);

                    // rangeChanged has to be computed before these assignments overwrite the
                    // previous limits. Example: previous limits 0..100 and new limits 0..50 make
                    // rangeChanged true, so the clamped 20 and 50 are reset to 0 and 50. An edited
                    // function with stored limits 0..0 makes it false and keeps 20 and 50.
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue = maxValue;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MaxValue = maxValue;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue = minValue;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MinValue = minValue;

                    // Only when the input's range differs from the previous limits is the range reset
                    // to the full span, e.g. limits 0..100 give Min 0 and Max 100; otherwise the
                    // clamped values stay.
                    if (rangeChanged)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = minValue; // step 1
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = maxValue; // step 2
                    }
                }
                else
                {
                    // With no consumed signal the limits are the volt range from the helper; the
                    // values are clamped and the limits stored, but the values are never reset to
                    // the full span.
                    double maxValueByMeasureUnit = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(MeasureUnits.V, false);
                    double minValueByMeasureUnit = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(MeasureUnits.V, false);

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue > maxValueByMeasureUnit)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = maxValueByMeasureUnit;
                    }
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue < minValueByMeasureUnit)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = minValueByMeasureUnit;
                    }
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue > maxValueByMeasureUnit)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = maxValueByMeasureUnit;
                    }
                    
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue < minValueByMeasureUnit)
                    {
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = minValueByMeasureUnit;
                    }

                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue = maxValueByMeasureUnit;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MaxValue = maxValueByMeasureUnit;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue = minValueByMeasureUnit;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MinValue = minValueByMeasureUnit;
                }
            }
        }

        /// <summary>
        /// Casts the wizard's view model to this namespace's FnViewModel; an InvalidCastException
        /// follows if the wizard holds another type.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get
            {
                return (FnViewModel)this.IWizardViewModel;
            }
        }
        
        public override void OnBeforeAdvancedHide()
        {
            FISignal.Reset();
        }

        protected override void OnDispose()
        {
            // The control is detached before FISignal is cleared, so it no longer refers to the
            // item; the bindings on both controls are then cleared.
            uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }
        
        #endregion Overrides


    }
}
