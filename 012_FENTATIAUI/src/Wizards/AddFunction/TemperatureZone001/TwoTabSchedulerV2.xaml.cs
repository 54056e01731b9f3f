/*
 * Wizard step page that edits two FunctionItemValuedCalendarV2 calendars, heating and cooling,
 * through one uwpCalendarV2 control placed under two tabs. The full constructor stores both
 * calendars and registers them with AddFunctionItem. The control is bound to the selected tab's
 * calendar in OnBeforeShow and on each tab change, and unbound in OnBeforeHide. OnDispose releases
 * the header and the calendar control.
 */
using System.Windows.Controls;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for TwoTabSchedulerV2.xaml
    /// </summary>
    public partial class TwoTabSchedulerV2 :WizardStepPage
    {
        #region Ctors
        public TwoTabSchedulerV2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the header constructor, then sets the tab headers (OnLocalizePage sets them as
        /// well) and registers the calendars, heat before cool.
        /// </summary>
        public TwoTabSchedulerV2(FunctionItemValuedCalendarV2 fiHeat, FunctionItemValuedCalendarV2 fiCool, BaseKey currentStep, BaseKey header, bool collapsable = false)
        : this(header, collapsable)
        {

            FiHeat = fiHeat;
            FiCool = fiCool;

            tabHeat.Header = CommonEntries.HeatingTab;
            tabCool.Header = CommonEntries.CoolingTab;

            CurrentStep = currentStep;

            AddFunctionItem(FiHeat);
            AddFunctionItem(FiCool);
        }


        public TwoTabSchedulerV2(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region Private Properties
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        FunctionItemValuedCalendarV2 FiHeat { get; set; }
        FunctionItemValuedCalendarV2 FiCool { get; set; }
        string CurrentStep { get; set; }
        #endregion

        #region Wizard Overrides
        /// <summary>
        /// Resets the calendars held by the view model's current function, not through the FiHeat
        /// and FiCool properties of this page.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            WizardViewModel.CurrentFunction.CalendarCool.Reset();
            WizardViewModel.CurrentFunction.CalendarHeat.Reset();
        }
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;

            // Binds only the selected tab's calendar; if neither tab is selected, the control
            // stays unbound.
            if (tabHeat.IsSelected)
                uwpCalendarV2.Bind(FiHeat);
            else if (tabCool.IsSelected)
                uwpCalendarV2.Bind(FiCool);
        }
        protected override void OnLocalizePage()
        {
            tabHeat.Header = CommonEntries.HeatingTab;
            tabCool.Header = CommonEntries.CoolingTab;
        }
        protected override void OnBeforeHide()
        {
            uwpHeader.DataContext = null;

            if (tabHeat.IsSelected)
                uwpCalendarV2.Unbind();
            else if (tabCool.IsSelected)
                uwpCalendarV2.Unbind();
        }
        /// <summary>
        /// Only the first added item is read, and each Bind is preceded by Unbind, so the control
        /// releases the previous tab's calendar before it takes the new one.
        /// </summary>
        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var addedTab = e.AddedItems[0] as TabItem;

            if (addedTab == tabHeat)
            {
                uwpCalendarV2.Unbind();
                uwpCalendarV2.Bind(FiHeat);
            }
            else if (addedTab == tabCool)
            {
                uwpCalendarV2.Unbind();
                uwpCalendarV2.Bind(FiCool);
            }
        }
        protected override void OnDispose()
        {
            // Base disposal runs first; then the header's DataContext is cleared, the calendar
            // control is disposed and unbound, and every binding on uwpHeader is removed.
            base.OnDispose();
            uwpHeader.DataContext = null;
            uwpCalendarV2.Dispose();
            uwpCalendarV2.Unbind();
            System.Windows.Data.BindingOperations.ClearAllBindings(uwpHeader);
        }
        #endregion
    }
}
