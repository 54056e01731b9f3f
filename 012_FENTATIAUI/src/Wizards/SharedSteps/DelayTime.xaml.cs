/*
 * Wizard step page that edits the first range of one FunctionItemSignalWithTwoIntRange through the
 * uwpTsPicker control, with the wizard view model as the header's context. The public constructor
 * chains to the private one, which loads the XAML and sets the step name and collapse flag, then
 * stores and registers the item. Showing binds the picker to RangeOne and hiding calls Done on it.
 * Advanced hide resets the item, and disposal unbinds the picker, drops the item and clears
 * bindings.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaction logic for DelayTime.xaml
    /// </summary>
    public partial class DelayTime : WizardStepPage
    {
        public DelayTime(FunctionItemSignalWithTwoIntRange fiTimeSpan, BaseKey header, bool isCollapsable = true) : this(header, isCollapsable)
        {
            FTimeSpan = fiTimeSpan;
            AddFunctionItem(FTimeSpan);
        }

        /// <summary>
        /// Private, so every instance has to be built with a function item; OnBeforeShow reads
        /// FTimeSpan.RangeOne without a null check.
        /// </summary>
        private DelayTime(BaseKey header, bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #region Properties
        private FunctionItemSignalWithTwoIntRange FTimeSpan { get; set; }
        #endregion

        #region Overrides
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            uwpTsPicker.Bind(FTimeSpan.RangeOne);
        }
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;
            uwpTsPicker.Done();
        }

        public override void OnBeforeAdvancedHide()
        {
            FTimeSpan.Reset();
        }

        protected override void OnDispose()
        {
            uwpHeader.DataContext = null;
            uwpTsPicker.UnBind();
            FTimeSpan = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(uwpTsPicker);
        }
        #endregion
    }
}
