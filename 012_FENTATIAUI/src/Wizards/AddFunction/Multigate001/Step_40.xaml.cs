using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Multigate001
{
    /// <summary>
    /// The logic gate's first step: one of the gate modes (AND, OR, XOR, NOT, NAND, NOR) of its
    /// port-mode item, the one the live data reads.
    /// </summary>
    public partial class Step_40 : WizardStepPage
    {
        public Step_40(FunctionItemValuedMultigateOption portMode, BaseKey header = null)
        {
            InitializeComponent();
            PortMode = portMode;
            UIStepName = header ?? new BaseStringKey("Gate");
            IsCollapsable = false;

            AddFunctionItem(PortMode);
        }

        private FunctionItemValuedMultigateOption PortMode { get; set; }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            pnlModes.DataContext = PortMode;
        }

        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            pnlModes.DataContext = null;
        }
    }
}
