/*
 * Presents eight heating and cooling signals, four for each, as tabs on one wizard step whose
 * single signal editor is retargeted to the signal of the selected tab. Construction goes through
 * the header constructor, which builds and localizes the tabs, before the eight signals are stored
 * and each is registered with the base page. When the page is shown, the first heating tab is
 * selected and its signal is bound. Tab changes swap the signal in the editor, hiding clears the
 * editor and header bindings, and an advanced hide resets all eight signals.
 */
using System.Windows.Controls;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for HeatCoolFeedback.xaml
    /// </summary>
    public partial class HeatCoolFeedback : WizardStepPage
    {
        /// <summary>
        /// Builds the controls only; the step name, tab headers and signals stay unset.
        /// </summary>
        public HeatCoolFeedback()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chained header constructor runs first, so the controls are created and the headers
        /// are localized before the signals arrive. Registration with base.AddFunctionItem follows
        /// the order heating T1, T2, T3, off, then cooling T1, T2, T3, off.
        /// </summary>
        public HeatCoolFeedback(FunctionItemSignal fiHT1, FunctionItemSignal fiHT2, FunctionItemSignal fiHT3, FunctionItemSignal fiHTOff, FunctionItemSignal fiCT1, FunctionItemSignal fiCT2, FunctionItemSignal fiCT3, FunctionItemSignal fiCTOff,string currentStep, BaseKey header, bool collapsable = false)
            : this(header, collapsable)
        {
            this.FiHT1 = fiHT1;
            this.FiHT2 = fiHT2;
            this.FiHT3 = fiHT3;
            this.FiHTOff = fiHTOff;
            this.FiCT1 = fiCT1;
            this.FiCT2 = fiCT2;
            this.FiCT3 = fiCT3;
            this.FiCTOff = fiCTOff;
            this.CurrentStep = currentStep;
            base.AddFunctionItem(this.FiHT1);
            base.AddFunctionItem(this.FiHT2);
            base.AddFunctionItem(this.FiHT3);
            base.AddFunctionItem(this.FiHTOff);
            base.AddFunctionItem(this.FiCT1);
            base.AddFunctionItem(this.FiCT2);
            base.AddFunctionItem(this.FiCT3);
            base.AddFunctionItem(this.FiCTOff);
        }

        /// <summary>
        /// The tabs must exist before their headers are written, which is why InitializeComponent
        /// precedes LocalizeComponent.
        /// </summary>
        public HeatCoolFeedback(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            base.UIStepName = header;
            base.IsCollapsable = isCollapsable;
            this.LocalizeComponent();
        }

        /// <summary>
        /// Each tab header gets the localized text of its UILabels key; this does not affect the
        /// mapping from tabs to signals.
        /// </summary>
        private void LocalizeComponent()
        {
            this.tabHT1.Header = UILabels.HeatT1.Localize();
            this.tabHT2.Header = UILabels.HeatT2.Localize();
            this.tabHT3.Header = UILabels.HeatT3.Localize();
            this.tabHOff.Header = UILabels.HeatOff.Localize();
            this.tabCT1.Header = UILabels.CoolT1.Localize();
            this.tabCT2.Header = UILabels.CoolT2.Localize();
            this.tabCT3.Header = UILabels.CoolT3.Localize();
            this.tabCOff.Header = UILabels.CoolOff.Localize();
        }

        private FnViewModel WizardViewModel => (FnViewModel)this.IWizardViewModel;

        private FunctionItemSignal FiHT1 { get; set; }

        private FunctionItemSignal FiHT2 { get; set; }

        private FunctionItemSignal FiHT3 { get; set; }

        private FunctionItemSignal FiHTOff { get; set; }

        private FunctionItemSignal FiCT1 { get; set; }

        private FunctionItemSignal FiCT2 { get; set; }

        private FunctionItemSignal FiCT3 { get; set; }

        private FunctionItemSignal FiCTOff { get; set; }


        private string CurrentStep { get; set; }

        #region Public Methods

        /// <summary>
        /// Raised when Advanced Hide is required
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // All eight signals are reset, the heating ones before the cooling ones, while the tab
            // selection and editor target stay untouched.
            this.FiHT1.Reset();
            this.FiHT2.Reset();
            this.FiHT3.Reset();
            this.FiHTOff.Reset();

            this.FiCT1.Reset();
            this.FiCT2.Reset();
            this.FiCT3.Reset();
            this.FiCTOff.Reset();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Raised just before showing the Wizard Page
        /// </summary>
        protected override void OnBeforeShow()
        {
            // The header area is bound to the wizard view model, a binding that OnBeforeHide
            // removes.
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // SelectionChanged fires only if the selection actually changes, so when tabHT1 is
            // already selected, for example after a hide and re-show, nothing would rebind the
            // editor. The direct assignment below therefore sets the editor in both cases.
            this.tabOnOffSignals.SelectedItem = this.tabHT1;
            this.tabHT1.Visibility = System.Windows.Visibility.Visible;
            this.fnSignals.CurrentFunctionItem = this.FiHT1;          
        }

        /// <summary>
        /// Raised just before hidding the Wizard Page
        /// </summary>
        protected override void OnBeforeHide()
        {
            // The page drops its view model and signal bindings while hidden, and OnBeforeShow
            // sets them again.
            this.uwpHeader.DataContext = null;

            this.fnSignals.CurrentFunctionItem = null;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// TabOnOff changed Event Handler
        /// </summary>
        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resetting the editor first ensures that a tab outside the eight cases leaves it
            // empty rather than on the prior signal.
            this.fnSignals.CurrentFunctionItem = null;

            // The newly selected item comes from AddedItems; a non-TabItem becomes null through
            // the as cast and falls through every branch.
            TabItem tabSelected = e.AddedItems[0] as TabItem;

            // A one-to-one mapping from tab to signal; for example, selecting tabCT2 puts FiCT2 in
            // the editor.
            if (tabSelected == this.tabHT1)
            {
                this.fnSignals.CurrentFunctionItem = this.FiHT1;
            }
            else if (tabSelected == this.tabHT2)
            {
                this.fnSignals.CurrentFunctionItem = this.FiHT2;
            }
            else if (tabSelected == this.tabHT3)
            {
                this.fnSignals.CurrentFunctionItem = this.FiHT3;
            }
            else if (tabSelected == this.tabHOff)
            {
                this.fnSignals.CurrentFunctionItem = this.FiHTOff;
            }
            else if (tabSelected == this.tabCT1)
            {
                this.fnSignals.CurrentFunctionItem = this.FiCT1;
            }
            else if (tabSelected == this.tabCT2)
            {
                this.fnSignals.CurrentFunctionItem = this.FiCT2;
            }
            else if (tabSelected == this.tabCT3)
            {
                this.fnSignals.CurrentFunctionItem = this.FiCT3;
            }
            else if (tabSelected == this.tabCOff)
            {
                this.fnSignals.CurrentFunctionItem = this.FiCTOff;
            }

        }

        #endregion

    }
}
