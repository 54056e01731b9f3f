/*
 * Wizard step page for the analogue math function's input signal and offset. The constructor keeps
 * the signal item and the math options and passes the signal item to AddFunctionItem. OnBeforeShow
 * binds the header to the wizard view model, the signal picker to the signal item, and the offset
 * spinner and label to the math options. OnBeforeHide clears those same bindings, and
 * OnBeforeAdvancedHide resets the signal item and the offset instead.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.MathAnalogue001
{
    /// <summary>
    /// Interaction logic for Step_InputSignals.xaml
    /// </summary>
    public partial class Step_InputSignals : WizardStepPage
    {
        #region Properties
        private FunctionItemSignal FunctionItemSignal { get; set; }

        private FunctionMathOptions FunctionMathOptions { get; set; }

        #endregion
       
        public Step_InputSignals(FunctionItemSignal functionItemSignal, FunctionMathOptions functionMathOptions, 
            BaseKey header = null, bool isCollapsable = false)
        {
            this.InitializeComponent();
            FunctionItemSignal = functionItemSignal;
            FunctionMathOptions = functionMathOptions;
            // When no header key is passed, the step name falls back to the "Analogue" string key.
            UIStepName = header ?? new BaseStringKey(key: "Analogue");
            IsCollapsable = isCollapsable;

            AddFunctionItem(FunctionItemSignal);
        }

        #region Protected overridden members
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpSignals.CurrentFunctionItem = FunctionItemSignal;
            spinOffset.DataContext = FunctionMathOptions;
            lblOffset.DataContext = FunctionMathOptions;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpSignals.CurrentFunctionItem = null;
            spinOffset.DataContext = null;
            lblOffset.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Either constructor argument may have been null, so each reset is guarded;
            // OnBeforeShow does no such check.
            if(FunctionItemSignal != null)
            {
                FunctionItemSignal.Reset();
            }

            if(FunctionMathOptions != null)
            {
                FunctionMathOptions.Offset.Reset();
            }
        }
        #endregion
    }
}
