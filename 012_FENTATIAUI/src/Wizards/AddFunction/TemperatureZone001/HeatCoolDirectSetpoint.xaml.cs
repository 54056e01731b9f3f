/*
 * Wizard step page with six tabs, three for heating and three for cooling, each tied to its own
 * FunctionItemSignal and shown in the single fnSignals editor. The full constructor stores the six
 * signals and registers them with AddFunctionItem, and tab headers are localized from UILabels
 * when the page is built. OnBeforeShow opens on the first heating tab, the SelectionChanged
 * handler switches the editor to the chosen tab's signal, and OnBeforeHide detaches it.
 * OnBeforeAdvancedHide resets all six signals.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    /// Interaction logic for HeatCoolDirectSetpoint.xaml
    /// </summary>
    public partial class HeatCoolDirectSetpoint : WizardStepPage
    {
        #region Ctors

        /// <summary>
        /// Parameterless constructor; sets the tab headers through
        /// LocalizeComponent, and every FiXX stays null, so OnBeforeAdvancedHide would throw on it.
        /// </summary>
        public HeatCoolDirectSetpoint()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Headers are set only when a constructor calls this method, because the page has no
        /// OnLocalizePage override.
        /// </summary>
        void LocalizeComponent()
        {
            tabHT1.Header = UILabels.HeatT1.Localize(); 
            tabHT2.Header = UILabels.HeatT2.Localize(); 
            tabHT3.Header = UILabels.HeatT3.Localize(); 

            tabCT1.Header = UILabels.CoolT1.Localize(); 
            tabCT2.Header = UILabels.CoolT2.Localize(); 
            tabCT3.Header = UILabels.CoolT3.Localize(); 
        }

        /// <summary>
        /// Here currentStep is a string, not a BaseKey; after the header constructor has run, the
        /// signals are registered in the order HT1, HT2, HT3, CT1, CT2, CT3.
        /// </summary>
        public HeatCoolDirectSetpoint(FunctionItemSignal fiHT1,
                                        FunctionItemSignal fiHT2,
                                        FunctionItemSignal fiHT3,
                                        FunctionItemSignal fiCT1,
                                        FunctionItemSignal fiCT2,
                                        FunctionItemSignal fiCT3,
                                        string currentStep,
                                        BaseKey header, bool collapsable = false) : this(header, collapsable)
        {

            FiHT1 = fiHT1;
            FiHT2 = fiHT2;
            FiHT3 = fiHT3;

            FiCT1 = fiCT1;
            FiCT2 = fiCT2;
            FiCT3 = fiCT3;

            CurrentStep = currentStep;

            AddFunctionItem(FiHT1);
            AddFunctionItem(FiHT2);
            AddFunctionItem(FiHT3);
            AddFunctionItem(FiCT1);
            AddFunctionItem(FiCT2);
            AddFunctionItem(FiCT3);
        }

        /// <summary>
        /// This path also calls LocalizeComponent, so pages built through it set their tab
        /// headers.
        /// </summary>
        public HeatCoolDirectSetpoint(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();
            LocalizeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }
        #endregion

        #region PrivateProperties
        FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        FunctionItemSignal FiHT1 { get; set; }
        FunctionItemSignal FiHT2 { get; set; }
        FunctionItemSignal FiHT3 { get; set; }
        FunctionItemSignal FiCT1 { get; set; }
        FunctionItemSignal FiCT2 { get; set; }
        FunctionItemSignal FiCT3 { get; set; }
        string CurrentStep { get; set; }
        #endregion

        #region Wizard Overrides
        public override void OnBeforeAdvancedHide()
        {
            // Resets the signals in the same heat-then-cool order in which they were registered.
            FiHT1.Reset();
            FiHT2.Reset();
            FiHT3.Reset();

            FiCT1.Reset();
            FiCT2.Reset();
            FiCT3.Reset();
        }

        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // Forces tabHT1 to be selected and visible and binds FiHT1 directly, so the editor
            // shows the first heating signal on every show.
            tabOnOffSignals.SelectedItem = tabHT1;
            tabHT1.Visibility = Visibility.Visible;
            fnSignals.CurrentFunctionItem = FiHT1;
        }
        protected override void OnBeforeHide()
        {
            // Clears the header binding and the editor's signal while the page is hidden;
            // OnBeforeShow restores both.
            uwpHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }
        private void tabOnOffSignals_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clearing first means a tab that matches none of the six leaves the editor empty
            // rather than on the previous signal.
            fnSignals.CurrentFunctionItem = null;
            // Reads only the first added item; a non-TabItem becomes null through 'as' and matches
            // no branch.
            TabItem addedTab = e.AddedItems[0] as TabItem;

            if (addedTab == tabHT1)
                fnSignals.CurrentFunctionItem = FiHT1;
            else if (addedTab == tabHT2)
                fnSignals.CurrentFunctionItem = FiHT2;
            else if (addedTab == tabHT3)
                fnSignals.CurrentFunctionItem = FiHT3;

            else if (addedTab == tabCT1)
                fnSignals.CurrentFunctionItem = FiCT1;
            else if (addedTab == tabCT2)
                fnSignals.CurrentFunctionItem = FiCT2;
            else if (addedTab == tabCT3)
                fnSignals.CurrentFunctionItem = FiCT3;
        }
        #endregion


    }
}
