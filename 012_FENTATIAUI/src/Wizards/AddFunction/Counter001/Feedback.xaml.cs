/*
 * Wizard step page for a counter's feedback signal. On show it binds the header to the wizard view
 * model and, when a signal item was given, puts that item in the signal panel and binds the range
 * spinner and its label to the counter option item. On hide all of these are unbound again.
 */
namespace FENTATIA.UI.Wizards.AddFunction.Counter001
{
    #region Using Directives

    using FENTATIA.Localization.Keys;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.Core.Wizards;

    #endregion
    /// <summary>
    /// Interaction logic for Feedback.xaml
    /// </summary>
    public partial class Feedback : WizardStepPage
    {
        #region Construction

        public Feedback(FunctionItemSignal functionItemSignal, FunctionItemCounterOption functionItemCounterOption, BaseKey header = null)
        {
            InitializeComponent();

            this.FunctionItemSignal = functionItemSignal;
            this.FunctionItemCounterOption = functionItemCounterOption;

            // With no header key given, the step name falls back to a string key named after the
            // class with the text Feedback.
            this.UIStepName = header ?? new BaseStringKey(nameof(Feedback), "Feedback");
        }

        #endregion

        #region Overrides

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // With a null signal item the panel, spinner and label stay unbound, while
            // OnBeforeHide still clears them.
            if (this.FunctionItemSignal != null)
            {
                this.uwpSignals.CurrentFunctionItem = this.FunctionItemSignal;

                this.spinRangeOne.DataContext = this.FunctionItemCounterOption;
                this.lblRangeOne.DataContext = this.FunctionItemCounterOption;
            }
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;

            this.spinRangeOne.DataContext = null;
            this.lblRangeOne.DataContext = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // nothing to do
        }

        #endregion

        #region Properties

        FunctionItemSignal FunctionItemSignal { get; set; }

        FunctionItemCounterOption FunctionItemCounterOption { get; set; }

        #endregion
    }
}
