/*
 * Wizard page for the counter function that shows the signals of one function item next to a
 * radio-button option bound to a counter option object. Both objects come in through the
 * constructor and are attached to the controls only while the page is visible. OnBeforeShow binds
 * them and OnBeforeHide sets the header context, the signal control's item and the option's
 * context back to null, so the controls hold no reference to either object between showings.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using NLog;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Counter001
{
    /// <summary>
    /// Interaction logic for CounterSignals.xaml
    /// </summary>
    public partial class CounterSignals : WizardStepPage
    {
        private FunctionItemSignal FunctionItemSignal { get; set; }
        private FunctionItemCounterOption FunctionItemCounterOption { get; set; }

        #region Contructors
        public CounterSignals(FunctionItemSignal functionItemSignal, FunctionItemCounterOption functionItemCounterOption, BaseKey header = null)
        {
            InitializeComponent();

            FunctionItemSignal = functionItemSignal;
            FunctionItemCounterOption = functionItemCounterOption;

            // With no header given, the step name falls back to a fixed string key.
            UIStepName = header ?? new BaseStringKey("Counter Signals");
        }
        #endregion
        #region Methods
        /// <summary>
        /// Method executed before the page is shown to the user 
        /// </summary>
        protected override void OnBeforeShow()
        {
            //set actual datacontext
            uwpHeader.DataContext = IWizardViewModel;

            // Without a signal item, the signal control and the option stay unbound, but the
            // header above is still bound to the view model.
            if (FunctionItemSignal != null)
            {
                uwpSignals.CurrentFunctionItem = FunctionItemSignal;
                rbOnlyPositiveDifferences.DataContext = FunctionItemCounterOption;
            }
        }

        /// <summary>
        /// Method executed before the page is hidden for the user 
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            rbOnlyPositiveDifferences.DataContext = null;
        }

        /// <summary>
        /// Empty override: unlike the Light014 steps, this page resets nothing when the advanced
        /// part is hidden.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
        }
        #endregion
    }
}
