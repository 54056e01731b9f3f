/*
 * Wizard step page that shows one analogue output signal at a time, heating or cooling, in a
 * two-tab control, and hands the chosen FunctionItemSignal to the single fnSignals editor. The
 * full constructor stores both signals and registers them with AddFunctionItem. OnBeforeShow and
 * the tab SelectionChanged handler then pick the signal for the visible or selected tab, and
 * OnBeforeHide detaches it again. The editor is collapsed whenever the view model's current
 * function has comparator mode or PID enabled for that side.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Core.Wizards;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.Function.Temperature.Zone.Pages.CommonEntries;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for AnalogueOutputSignals.xaml
    /// </summary>
    public partial class AnalogueOutputSignals : WizardStepPage
    {
        #region Ctors
        /// <summary>
        /// Only runs InitializeComponent, so FIHeat and FICool stay null; OnBeforeAdvancedHide
        /// checks both for null before calling Reset.
        /// </summary>
        public AnalogueOutputSignals()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent, UIStepName and
        /// IsCollapsable are set before the signals are stored and registered, heat before cool.
        /// </summary>
        public AnalogueOutputSignals(FunctionItemSignal fiHeat,
                    FunctionItemSignal fiCool,
                                    BaseKey currentStep,
                                    BaseKey header,
                                    bool collapsable = false) : this(header, collapsable)
        {

            FIHeat = fiHeat;
            FICool = fiCool;

            CurrentStep = currentStep;

            AddFunctionItem(FIHeat);
            AddFunctionItem(FICool);
        }

        public AnalogueOutputSignals(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region PrivateProperties
        /// <summary>
        /// Casts the base IWizardViewModel on every read, so a view model of any other type throws
        /// InvalidCastException here.
        /// </summary>
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        FunctionItemSignal FIHeat { get; set; }
        FunctionItemSignal FICool { get; set; }
        BaseKey CurrentStep { get; set; }
        #endregion

        #region Wizard Overrides
        /// <summary>
        /// Sets the tab headers from the CommonEntries keys; no constructor on this page sets them.
        /// </summary>
        protected override void OnLocalizePage()
        {
            tabHeat.Header = CommonEntries.HeatingTab;
            tabCool.Header = CommonEntries.CoolingTab;
        }
        public override void OnBeforeAdvancedHide()
        {
            // Skips any signal that was never supplied, as with the parameterless constructor.
            if (FIHeat != null) FIHeat.Reset();
            if (FICool != null) FICool.Reset();
        }
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // Starts on the heating tab every time, whatever was selected when the page was last
            // hidden.
            tabOnOffSignals.SelectedItem = tabHeat;

            // Visibility, not selection, picks the signal: if tabHeat is hidden, the cooling
            // signal is shown even though tabHeat was just made the selected item.
            if (tabHeat.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIHeat;

                // Example: PidEnabled true and ComparatorModeEnabled false gives Collapsed, and
                // both false gives Visible; the cooling branch and the SelectionChanged handler
                // apply the same test.
                if (this.WizardViewModel.CurrentFunction.HeatPidParameters.ComparatorModeEnabled.CurrentValue
                    || this.WizardViewModel.CurrentFunction.HeatPidParameters.PidEnabled.CurrentValue)
                {
                    fnSignals.Visibility = Visibility.Collapsed;
                }
                else
                {
                    fnSignals.Visibility = Visibility.Visible;
                }
            }
            else if (tabCool.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FICool;

                if (this.WizardViewModel.CurrentFunction.CoolPidParameters.ComparatorModeEnabled.CurrentValue
                    || this.WizardViewModel.CurrentFunction.CoolPidParameters.PidEnabled.CurrentValue)
                {
                    fnSignals.Visibility = Visibility.Collapsed;
                }
                else
                {
                    fnSignals.Visibility = Visibility.Visible;
                }
            }
        }
        protected override void OnBeforeHide()
        {
            // Detaches the header and the signal editor while the page is hidden; OnBeforeShow
            // sets both again.
            uwpHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }
        private void tabOnOffSignals_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clears the editor's DataContext before a new signal is assigned, so if the added
            // item matches neither tab, nothing from the previous tab stays bound.
            fnSignals.DataContext = null;

            // Reads only the first newly selected item; if it is not a TabItem, 'as' yields null
            // and neither branch runs.
            TabItem addedTab = e.AddedItems[0] as TabItem;

            if (addedTab == tabHeat)
            {
                fnSignals.CurrentFunctionItem = FIHeat;

                if (this.WizardViewModel.CurrentFunction.HeatPidParameters.ComparatorModeEnabled.CurrentValue
                    || this.WizardViewModel.CurrentFunction.HeatPidParameters.PidEnabled.CurrentValue)
                {
                    fnSignals.Visibility = Visibility.Collapsed;
                }
                else
                {
                    fnSignals.Visibility = Visibility.Visible;
                }
            }
            else if (addedTab == tabCool)
            {
                fnSignals.CurrentFunctionItem = FICool;

                if (this.WizardViewModel.CurrentFunction.CoolPidParameters.ComparatorModeEnabled.CurrentValue
                   || this.WizardViewModel.CurrentFunction.CoolPidParameters.PidEnabled.CurrentValue)
                {
                    fnSignals.Visibility = Visibility.Collapsed;
                }
                else
                {
                    fnSignals.Visibility = Visibility.Visible;
                }
            }
        }
        #endregion
    }
}
