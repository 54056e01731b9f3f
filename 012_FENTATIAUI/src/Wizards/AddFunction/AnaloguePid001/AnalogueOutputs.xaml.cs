/*
 * A wizard step that lets the user pick the output signal of an analogue PID function and then
 * rescales its output limits. On show, the header is bound to the wizard view model and FISignal
 * is given to the signal editor; on hide, both are unbound before UpdateRangesForInputSignal
 * writes a unit into MinOut and MaxOut of the shared CurrentFunction. OnBeforeAdvancedHide resets
 * the signal and OnDispose drops references and bindings.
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
    public partial class AnalogueOutputs : WizardStepPage
    {
        #region ctor
        /// <summary>
        /// Chains to the header constructor so InitializeComponent runs before uwpSignals is
        /// touched.
        /// </summary>
        public AnalogueOutputs(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) : this(header, collapsable)
        {           
            this.FISignal = fiSignal;
            this.AddFunctionItem(this.FISignal);
            
            if (collapsTabOptions == true)
            {
                this.uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        public AnalogueOutputs(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }
        #endregion

        #region Properties
        FunctionItemSignal FISignal { get; set; }

        /// <summary>
        /// Throws InvalidCastException if the wizard's view model is not this namespace's
        /// FnViewModel.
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

        /// <summary>
        /// Unbinding happens first; the limits are then updated from whatever signal the user left
        /// selected.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            UpdateRangesForInputSignal();
        }


        /// <summary>
        /// Despite its name, it adjusts the output limits only. With a consumed analogue signal,
        /// MinOut and MaxOut take its unit at index 0; with none, they take PrcPrc. If a signal is
        /// consumed but has no analogue info, nothing is changed.
        /// </summary>
        void UpdateRangesForInputSignal()
        {
            if (this.FISignal.ConsumedSignalsCount() > 0 )
            {
                if (this.FISignal.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo() != null)
                {
                    var measureUnit = this.FISignal.ConsumedSignals()[0].GetMeasureUnit(0);
                                        
                    MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.MinOut, measureUnit);
                    MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.MaxOut, measureUnit);

                    // Takes no unit argument, unlike the input step, and is called in both
                    // branches that change the limits.
                    WizardViewModel.CurrentFunction.UpdateValuePidMeasureUnit();                    
                }
            }
            else 
            {
                MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.MinOut, MeasureUnits.PrcPrc);
                MeasureUnitConversionHelper.ChangeOptionLimitMeasureUnit(WizardViewModel.CurrentFunction.PidOptions.MaxOut, MeasureUnits.PrcPrc);

                WizardViewModel.CurrentFunction.UpdateValuePidMeasureUnit();
            }
        }

        /// <summary>
        /// Reset on the signal item clears the selection when the advanced part is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }        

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
