/*
 * A wizard step that shows a signal function item and, each time it is hidden, fits the recall
 * output minimum and maximum options of the group to the scale of the signals that item consumes.
 * The first consumed signal sets the scale: in lux workmode its user-set range, otherwise its
 * analogue info range, or 0..100 when there is no info. With no consumed signals the percentage
 * default range is used. Current values are clamped into the new range before the limits are
 * written, and with consumed signals both values can then be reset to the full range.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


using FENTATIA.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.Wizards.AddFunction.TwinDigitalOutputGroup001
{
    /// <summary>
    /// Interaction logic for RecalcNumOutputs.xaml
    /// </summary>
    public partial class RecalcNumOutputs : WizardStepPage
    {
        #region Constants

        #endregion

        #region Fields
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RecalcNumOutputs"/> class.
        /// </summary>
        /// <param name="fiSignal">The signal function item.</param>
        /// <param name="header">The step header.</param>
        /// <param name="collapsable">Whether the step is collapsable.</param>
        /// <param name="collapsTabOptions">Whether the options tab is collapsed.</param>
        public RecalcNumOutputs(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {
            // The chained constructor has already run InitializeComponent, so uwpSignals exists
            // when its options tab is collapsed.
            this.FISignal = fiSignal;
            this.AddFunctionItem(this.FISignal);

            if (collapsTabOptions)
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
        }

        public RecalcNumOutputs(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The header binds to the wizard view model and the signals control to the item, only
        /// while the step is visible.
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            // Recalculates after the controls are detached, from the consumed signals as they
            // stand when the user leaves the step.
            UpdateRangesForRecalcNumber();
        }

        private void UpdateRangesForRecalcNumber()
        {
            // A page built with the header-only constructor, or already disposed, has no item, and
            // then the ranges are left untouched.
            if (this.FISignal != null)
            {
                //This recalculation is necessary to calculate the percentage based on a not known analogue input, based on the min and max values.
                //if the consumed signals were removed, the range must have the max percentt value
                double maxval = 0;
                double minval = 0;

                // Only the first consumed signal is read, so a second signal on another scale does
                // not change the limits.
                if (this.FISignal.ConsumedSignalsCount() > 0)
                {
                    // let's use the first linked signal as a reference, assuming that all signals will have the same scale

                    switch (this.FISignal.ConsumedSignals()[0].CurrentWorkmode())
                    {
                        case SignalModalities.In_Real_Analogue_Lux:
                            // In lux workmode a missing user maximum falls back to 10 and a
                            // missing user minimum to 0, so an unset input gives the range 0..10.
                            maxval = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User != null ? this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User.Value : 10;
                            minval = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User != null ? this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User.Value : 0;
                            break;

                        default:
                            // Other workmodes take Max_Value and Min_Value from the analogue info;
                            // with no info the range becomes 0..100.
                            if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo() != null)
                            {
                                maxval = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value;
                                minval = this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value;
                            }
                            else
                            {
                                maxval = 100;
                                minval = 0;
                            }
                            break;
                    }

                    //over max values
                    if(this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue > maxval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = maxval;

                    // With the check above, each current value is pulled into minval..maxval; with
                    // a new range of 0..10, a minimum of 20 and a maximum of 80 both become 10.
                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue < minval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = minval;

                    if(this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue > maxval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = maxval;

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue < minval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = minval;


                    // A loaded function has no limits yet (0..0); in edit mode its stored values are kept.
                    bool rangeChanged = (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue != maxval
                        || this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue != minval)
                        && (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue != this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue
                        || this.WizardViewModel.Modality != Modalities.Edit);

                    //max-valuess
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue = maxval;
                    // rangeChanged reads the old limits of RecallOutputRangeMin, so it must be
                    // computed before these assignments replace them.
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MaxValue = maxval;

                    //min-values
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue = minval; 
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MinValue = minval;

                    //set initial values
                    if (rangeChanged)
                    {
                        // Example: old limits 0..100 and new range 0..10 give rangeChanged true,
                        // so the values become 0 and 10. An edit-mode function whose limits are
                        // still 0..0 gives false and keeps its clamped stored values.
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = minval;
                        // The current values are set to the full input range only when the input's
                        // range differs from the previous limits; otherwise the clamped values stay.
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = maxval;
                    }
                }
                else
                {
                    // With no consumed signals the percentage defaults from
                    // MeasureUnitConversionHelper are used, and current values are only clamped,
                    // never reset to the full range.
                    double defaultMaxval = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(MeasureUnits.PERCENTAGE, false);
                    double defaultMinval = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(MeasureUnits.PERCENTAGE, false);

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue > defaultMaxval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = defaultMaxval;

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue < defaultMinval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.CurrentValue = defaultMinval;

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue > defaultMaxval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = defaultMaxval;

                    if (this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue < defaultMinval)
                        this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.CurrentValue = defaultMinval;

                    //max-values
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MaxValue = defaultMaxval;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MaxValue = defaultMaxval;

                    //min-values
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMin.MinValue = defaultMinval;
                    this.WizardViewModel.CurrentFunction.GroupOptions.RecallOutputRangeMax.MinValue = defaultMinval;
                }

                
            }
        }

        /// <summary>
        /// The range options are on CurrentFunction.GroupOptions of this view model; the cast
        /// assumes the wizard was built with this folder's FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }

        public override void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }

        /// <summary>
        /// The control loses the item before the field is cleared, then every binding on both
        /// controls is removed.
        /// </summary>
        protected override void OnDispose()
        {
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;

            BindingOperations.ClearAllBindings(uwpHeader);
            BindingOperations.ClearAllBindings(uwpSignals);
        }

        #endregion        
    }
}
