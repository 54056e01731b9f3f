/*
 * A wizard step that lets the user pick the input signal of an analogue PID function, then adapts
 * the function's PID values to that signal's measure unit. OnBeforeShow binds the header to the
 * wizard view model and hands FISignal to the signal editor; OnBeforeHide unbinds both and then
 * calls UpdateRangesForInputSignal. That method writes a unit into the setpoint, band, input value
 * and state ranges of the shared CurrentFunction, so later steps see values in the chosen unit.
 * OnBeforeAdvancedHide resets the signal and OnDispose drops every reference and binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Common;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.AnaloguePid001
{
    public partial class AnalogueInputs : WizardStepPage
    {
        #region ctor
        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent has created uwpSignals
        /// before its options tab is collapsed below.
        /// </summary>
        public AnalogueInputs(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {           
            this.FISignal = fiSignal;
            this.AddFunctionItem(this.FISignal);
            
            // When collapsTabOptions is true, the signal editor shows no options tab; otherwise
            // its visibility is left as the XAML sets it.
            if (collapsTabOptions == true)
            {
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        public AnalogueInputs(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties
        FunctionItemSignal FISignal { get; set; }

        /// <summary>
        /// Casts the base view model, so it throws InvalidCastException if this page is hosted by a
        /// wizard whose view model is not this namespace's FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel
        {
            get { return (FnViewModel)this.IWizardViewModel; }
        }
        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {            
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;
        }

        protected override void OnBeforeHide()
        {
            // The editor is detached before the unit update, so it no longer holds FISignal while
            // CurrentFunction is rewritten.
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            UpdateRangesForInputSignal();
        }


        /// <summary>
        /// Picks one measure unit and pushes it into every unit-dependent PID value. For example,
        /// if no signal is consumed, the setpoint, band, input value and state min/max all switch
        /// to GrdCel. If a signal is consumed but its analogue info is null, nothing is changed and
        /// the previous units stay.
        /// </summary>
        void UpdateRangesForInputSignal()
        {
            if (this.FISignal.ConsumedSignalsCount() > 0 )
            {
                if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo() != null)
                {
                    // Only the first consumed signal and its unit at index 0 decide the unit; any
                    // further signals are ignored.
                    var measureUnit = this.FISignal.ConsumedSignals()[0].GetMeasureUnit(0);
                                        
                    MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.SetpointValue, measureUnit);
                    MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.Band, measureUnit);

                    WizardViewModel.CurrentFunction.UpdateInputValuePidMeasureUnit(measureUnit);                    
                    
                    // The state range limits come from the helper's min and max for the same unit,
                    // so they stay consistent with the setpoint and band.
                    WizardViewModel.CurrentFunction.UpdateStateOptionsMinRange(MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(measureUnit, false));
                    WizardViewModel.CurrentFunction.UpdateStateOptionsMaxRange(MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(measureUnit, false));
                    WizardViewModel.CurrentFunction.UpdateAdditionalStateValuePidMeasureUnit(measureUnit);
                    WizardViewModel.CurrentFunction.UpdateAdditionalStateInputValuePidMeasureUnit(measureUnit);
                }
            }
            else 
            {
                // With no input signal chosen, GrdCel is used as the unit for all of the same
                // values.
                MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.SetpointValue, MeasureUnits.GrdCel);
                MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.Band, MeasureUnits.GrdCel);

                WizardViewModel.CurrentFunction.UpdateInputValuePidMeasureUnit(MeasureUnits.GrdCel);

                WizardViewModel.CurrentFunction.UpdateStateOptionsMinRange(MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(MeasureUnits.GrdCel, false));
                WizardViewModel.CurrentFunction.UpdateStateOptionsMaxRange(MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(MeasureUnits.GrdCel, false));
                WizardViewModel.CurrentFunction.UpdateAdditionalStateValuePidMeasureUnit(MeasureUnits.GrdCel);
                WizardViewModel.CurrentFunction.UpdateAdditionalStateInputValuePidMeasureUnit(MeasureUnits.GrdCel);
            }
        }

        /// <summary>
        /// Clears the chosen signal through its own Reset when the advanced part of the wizard is
        /// hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }        

        /// <summary>
        /// Releases the signal and clears the bindings of both controls, so the disposed page keeps
        /// no hold on the function item or view model.
        /// </summary>
        protected override void OnDispose()
        {            
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;

            BindingOperations.ClearAllBindings(this.uwpHeader);
            BindingOperations.ClearAllBindings(this.uwpSignals);
        }
        #endregion
    }
}
