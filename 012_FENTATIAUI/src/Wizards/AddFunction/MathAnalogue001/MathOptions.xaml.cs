using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.MathAnalogue001
{
    /// <summary>
    /// The math function's options step, between its input and output signal steps: scale and
    /// restore flags, default value, output offset and number of curve points.
    /// </summary>
    public partial class MathOptions : WizardStepPage
    {
        public MathOptions(FunctionMathOptions functionMathOptions, BaseKey header = null, bool isCollapsable = false)
        {
            InitializeComponent();
            FunctionMathOptions = functionMathOptions;
            UIStepName = header ?? new BaseStringKey("Options");
            IsCollapsable = isCollapsable;

            AddFunctionItem(FunctionMathOptions);
        }

        private FunctionMathOptions FunctionMathOptions { get; set; }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            grdMain.DataContext = FunctionMathOptions;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            grdMain.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            FunctionMathOptions.Reset();
        }
    }
}
