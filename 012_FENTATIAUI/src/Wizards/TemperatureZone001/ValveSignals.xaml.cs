/*
 * A wizard page that shows a heating and a cooling signal item in two tabs sharing one signal
 * editor. OnBeforeShow and tab selection switch which item the editor's CurrentFunctionItem points
 * at, and hiding the page clears it.
 */
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for ValveSignals.xaml
    /// </summary>
    public partial class ValveSignals : WizardStepPage
    {
        #region Constructors

        public ValveSignals()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This chains to the header constructor for InitializeComponent, the step name and the
        /// collapsible flag, then hands both items to the base page. Built through the other
        /// constructors, FIHeat and FICool stay null.
        /// </summary>
        public ValveSignals(
            FunctionItemSignal fiHeat,
            FunctionItemSignal fiCool,
            string currentStep,
            BaseKey header,
            bool collapsable = false
            )
            : this(header, collapsable)
        {
            FIHeat = fiHeat;
            FICool = fiCool;
            CurrentStep = currentStep;

            AddFunctionItem(FIHeat);
            AddFunctionItem(FICool);
        }

        public ValveSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion Constructors

        #region Private Properties

        private FnViewModel WizardViewModel => (FnViewModel)this.IWizardViewModel;

        private FunctionItemSignal FIHeat { get; set; }

        private FunctionItemSignal FICool { get; set; }

        private string CurrentStep { get; set; }

        #endregion Private Properties

        #region Protected Methods

        protected override void OnLocalizePage()
        {
            tabHeat.Header = CommonEntries.HeatingTab;
            tabCool.Header = CommonEntries.CoolingTab;
        }

        public override void OnBeforeAdvancedHide()
        {
            // The null checks matter because the parameterless and header-only constructors leave
            // both items unset.
            if (this.FIHeat != null)
                this.FIHeat.Reset();

            if (FICool != null)
                this.FICool.Reset();
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // The heating tab is selected first. If that tab is not visible, the cooling item is
            // used when its tab is visible; otherwise the editor's item is left as it was.
            tabOnOffSignals.SelectedItem = tabHeat;

            if (tabHeat.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = FIHeat;
            }
            else if (tabCool.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = FICool;
            }
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.fnSignals.CurrentFunctionItem = null;
        }

        #endregion Protected Methods

        #region Private Methods

        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The editor's DataContext is cleared, then the editor is pointed at the item that
            // matches the first newly selected tab. Selecting any other tab leaves the item
            // unchanged.
            this.fnSignals.DataContext = null;

            TabItem selectedTab = (e.AddedItems[0] as TabItem);

            if (selectedTab == tabHeat)
            {
                fnSignals.CurrentFunctionItem = FIHeat;
            }
            else if (selectedTab == tabCool)
            {
                fnSignals.CurrentFunctionItem = FICool;
            }
        }

        #endregion Private Methods
    }
}
