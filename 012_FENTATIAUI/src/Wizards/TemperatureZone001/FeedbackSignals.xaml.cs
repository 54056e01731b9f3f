/*
 * Wizard page that lets the user edit two signal items, one for heating and one for cooling,
 * through the shared signals control fnSignals and a pair of tabs. The constructor registers both
 * items with the page. OnBeforeShow binds the header and points fnSignals at the item of the first
 * visible tab, and switching tabs retargets it. OnBeforeHide removes those bindings again, so each
 * show starts from a clean state.
 */
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Wizards.AddFunction.TemperatureZone001;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Wizards.TemperatureZone001
{
    public partial class FeedbackSignals : WizardStepPage
    {
        public FeedbackSignals()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent runs and the step name is
        /// set before the items are stored and passed to AddFunctionItem in heat-then-cool order.
        /// </summary>
        public FeedbackSignals(
            FunctionItemSignal fiHeat,
            FunctionItemSignal fiCool,
            string currentStep,
            BaseKey header,
            bool collapsable = false)
            : this(header, collapsable)
        {
            FIHeat = fiHeat;
            FICool = fiCool;
            CurrentStep = currentStep;
            AddFunctionItem(FIHeat);
            AddFunctionItem(FICool);
        }

        public FeedbackSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private FunctionItemSignal FIHeat { get; set; }
        private FunctionItemSignal FICool { get; set; }

        private string CurrentStep { get; set; }

        public override void OnBeforeAdvancedHide()
        {
            FIHeat.Reset();
            FICool.Reset();
        }

        protected override void OnBeforeShow()
        {
            fentatiaHeader.DataContext = IWizardViewModel;

            // Selecting the heating tab can raise SelectionChanged, which also sets the item. The
            // explicit assignments below still set it when that tab was already selected and no
            // event fires. If neither tab is visible, fnSignals keeps whatever item it had, which
            // is null after an earlier OnBeforeHide.
            tabOnOffSignals.SelectedItem = tabHeat;

            if (tabHeat.Visibility == System.Windows.Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIHeat;
                tabOnOffSignals.SelectedIndex = 0;
            }
            else if (tabCool.Visibility == System.Windows.Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FICool;
                tabOnOffSignals.SelectedIndex = 1;
            }
        }

        protected override void OnLocalizePage()
        {
            tabHeat.Header = CommonEntries.HeatingTab;
            tabCool.Header = CommonEntries.CoolingTab;
        }

        protected override void OnBeforeHide()
        {
            // Clearing both references pairs with OnBeforeShow, so the hidden page keeps no
            // binding to the view model or to either signal item.
            fentatiaHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }

        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems holds the newly selected tab. Anything that is not a TabItem gives null
            // here, matches neither branch and leaves the current item unchanged.
            TabItem ti = e.AddedItems[0] as TabItem;

            if (ti == tabHeat)
                fnSignals.CurrentFunctionItem = FIHeat;
            else if (ti == tabCool)
                fnSignals.CurrentFunctionItem = FICool;
        }
    }
}
