/*
 * Wizard step page that shows one signal function item. OnBeforeShow gives the item to the signal
 * control and the wizard view model to the header, and OnBeforeHide clears both. OnDispose also
 * drops the item reference and every binding on those two controls.
 */
using FENTATIA.Localization.Keys;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.LightCommand001
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class LightFunctionList : WizardStepPage
    {

        /// <summary>
        /// Chains to the header-only constructor, so InitializeComponent, the step name and
        /// collapsing are set before the item is stored and registered.
        /// </summary>
        public LightFunctionList(Model.Core.Functions.FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false)
            : this(header, collapsable)
        {
            FISignal = fiSignal;
            AddFunctionItem(FISignal);
        }

        /// <summary>
        /// Called on its own, this constructor leaves FISignal null and registers no item.
        /// </summary>
        public LightFunctionList(BaseKey header, bool isCollapsable = false):base()
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        private Model.Core.Functions.FunctionItemSignal FISignal { get; set; }

        protected override void OnBeforeShow()
        {
            fentatiaHeader.DataContext = IWizardViewModel;
            fentatiaSignals.CurrentFunctionItem = FISignal;
            
        }

        protected override void OnBeforeHide()
        {
            fentatiaHeader.DataContext = null;     
            fentatiaSignals.CurrentFunctionItem = null;
        }

        /// <inheritdoc />
        public override void OnBeforeAdvancedHide()
        {
            FISignal.Reset();
        }

        protected override void OnDispose()
        {
            fentatiaSignals.CurrentFunctionItem = null;
            FISignal = null;

            // Clearing the bindings after the item is released leaves the two controls with no
            // link to the item or the wizard view model.
            System.Windows.Data.BindingOperations.ClearAllBindings(fentatiaHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(fentatiaSignals);
        }


    }
}
