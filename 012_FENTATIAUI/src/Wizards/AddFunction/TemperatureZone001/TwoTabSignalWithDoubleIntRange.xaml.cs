/*
 * Edits one heating and one cooling signal, each of a type carrying two integer ranges, on a
 * two-tab wizard step where a shared signal editor and a range panel follow the selected tab. The
 * full constructor chains to the header constructor, sets the tab headers from CommonEntries keys
 * and registers both signals with the base page. Showing the page binds whichever of the two tabs
 * is visible, trying heating first. Switching tabs rebinds the editor and range panel, hiding
 * clears every binding, and an advanced hide resets both signals.
 */
using System.Windows.Controls;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for TwoTabSignalWithDoubleIntRange.xaml
    /// </summary>
    public partial class TwoTabSignalWithDoubleIntRange : WizardStepPage
    {
        public TwoTabSignalWithDoubleIntRange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The headers set here are set again from the same keys in OnLocalizePage; the signals are
        /// registered heating first, then cooling.
        /// </summary>
        public TwoTabSignalWithDoubleIntRange(FunctionItemSignalWithTwoIntRange fiHeat, FunctionItemSignalWithTwoIntRange fiCool, string currentStep, BaseKey header, bool collapsable = false)
            : this(header, collapsable)
        {
            this.FIHeat = fiHeat;
            this.FICool = fiCool;


            this.tabHeat.Header = CommonEntries.HeatingTab;
            this.tabCool.Header = CommonEntries.CoolingTab;
            this.CurrentStep = currentStep;
            base.AddFunctionItem(this.FIHeat);
            base.AddFunctionItem(this.FICool);
        }

        /// <summary>
        /// Unlike the full constructor, this one sets no tab headers; it only builds the controls
        /// and records the step name and collapsible flag.
        /// </summary>
        public TwoTabSignalWithDoubleIntRange(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            base.UIStepName = header;
            base.IsCollapsable = isCollapsable;
        }

        private FnViewModel WizardViewModel => (FnViewModel)this.IWizardViewModel;

        private FunctionItemSignalWithTwoIntRange FIHeat { get; set; }

        private FunctionItemSignalWithTwoIntRange FICool { get; set; }

        private string CurrentStep { get; set; }

        #region Private Methods

        /// <summary>
        /// Raised just before showing the Wizard Page
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            // Heating is tried first. If its tab is hidden, the cooling tab is chosen through
            // SelectedIndex 1, which relies on cooling being the second tab. If neither tab is
            // visible, nothing is bound to the editor or the range panel.
            this.tabOnOffSignals.SelectedItem = this.tabHeat;
            if (this.tabHeat.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.FIHeat;
                this.tabOnOffSignals.SelectedIndex = 0;
                // The range panel takes the same signal as the editor, so both show the heating
                // signal.
                this.stcRanges.DataContext = this.FIHeat;
            }
            else if (this.tabCool.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.FICool;
                this.tabOnOffSignals.SelectedIndex = 1;
                this.stcRanges.DataContext = this.FICool;
            }
        }

        /// <summary>
        /// Reapplies both tab headers from their CommonEntries keys whenever the base page asks for
        /// localization.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.tabHeat.Header = CommonEntries.HeatingTab;
            this.tabCool.Header = CommonEntries.CoolingTab;
        }

        /// <summary>
        /// Raised just before hidding the Wizard Page
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Besides the header, the main grid, the editor and the range panel all lose their
            // DataContext, so no binding holds a signal while the page is hidden.
            this.uwpHeader.DataContext = null;

            this.fnSignals.CurrentFunctionItem = null;
            this.grdMain.DataContext = null;
            this.fnSignals.DataContext = null;
            this.stcRanges.DataContext = null;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// TabOnOff changed Event Handler
        /// </summary>
        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            // Only the editor's DataContext is cleared here; a tab matching neither branch leaves
            // CurrentFunctionItem and the range panel as they were.
            this.fnSignals.DataContext = null;

            TabItem tabSelected = e.AddedItems[0] as TabItem;

            if (tabSelected == this.tabHeat)
            {
                this.fnSignals.CurrentFunctionItem = this.FIHeat;
                this.stcRanges.DataContext = this.FIHeat;
            }
            else if (tabSelected == this.tabCool)
            {
                this.fnSignals.CurrentFunctionItem = this.FICool;
                this.stcRanges.DataContext = this.FICool;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Raised when Advanced Hide is required
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Both signals are reset, cooling before heating, and the bindings are not touched.
            this.FICool.Reset();
            this.FIHeat.Reset();
        }

        #endregion

    }
}
