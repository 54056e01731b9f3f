/*
 * A wizard step for reference thresholds that shows two reference items in tabs sharing one
 * fnSignals control. The visible or selected tab decides which item the control edits. The
 * constructor registers both items, OnBeforeShow picks the item of the first visible tab, and the
 * SelectionChanged handler switches items as tabs change. OnBeforeHide detaches the control, and
 * an advanced hide resets both items.
 */
namespace FENTATIA.UI.Wizards.AddFunction.AnalogComparator001
{
    using System.Windows.Controls;
    using FENTATIA.Common;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Core.Wizards;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// Interaction logic for Step_20.xaml
    /// </summary>
    public partial class Step_20 : WizardStepPage
    {
        #region Constructors
        public Step_20(FunctionItemSignalWithFourDoubleRange functionComparatorModeOption, FunctionItemSignal reference2)
        {
            this.InitializeComponent();
            // This page creates its own page view model; PageViewModel exposes it.
            this.IPageViewModel = new BaseWizardPageViewModel();
            this.UIStepName = UILabels.ReferenceThreshold.ToLocalizationKey();

            this.References = functionComparatorModeOption;
            this.References2 = reference2;
            
            this.AddFunctionItem(this.References);
            this.AddFunctionItem(this.References2);
        }
        #endregion

        #region Properties

        private FunctionItemSignalWithFourDoubleRange References { get; set; }
        private FunctionItemSignal References2 { get; set; }
        #endregion

        #region Private Properties ---
        private BaseWizardPageViewModel PageViewModel { get { return IPageViewModel; } }
        private FnViewModel WizardViewModel { get { return (FnViewModel)IWizardViewModel; } }
        #endregion

        protected override void OnLocalizePage()
        {
            this.tabReference1.Header = UILabels.References.Localize();
            // The second tab uses the same localized label with " 2" appended, for example
            // "References 2".
            this.tabReference2.Header = UILabels.References.Localize() + " 2";
        }

        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.WizardViewModel;
            // Selecting index 0 may raise SelectionChanged, which sets the item as well; the
            // visibility checks below then decide the final item.
            this.tabOnOffSignals.SelectedIndex = 0;

            // The first tab wins when both are visible. If neither is visible, the control keeps
            // the null item set by the last OnBeforeHide.
            if (this.tabReference1.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.References;
                return;
            }

            if (this.tabReference2.Visibility == System.Windows.Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = this.References2;
                return;
            }
        }

        private void ManageCurrentVisibilityStepForSecondReference()
        {
            
        }

        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.fnSignals.CurrentFunctionItem = null;
        }

        public override void OnBeforeAdvancedHide()
        {
            // Both items are null-checked before reset, since the constructor does not reject null
            // arguments.
            if(this.References != null)
            {
                this.References.Reset();
            }
            
            if (this.References2 != null)
            {
                this.References2.Reset();
            }
        }

        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An event with no added items gives null. A SelectionChanged event that bubbles up from a
            // nested selector would also reach this handler and may pass a non-TabItem, which
            // casts to null and matches neither tab.
            var selectedTab = e.AddedItems.Count > 0 ? e.AddedItems[0] as TabItem : null;
            if(selectedTab == this.tabReference1)
            {
                this.fnSignals.CurrentFunctionItem = this.References;
                return;
            }

            // A tab other than these two leaves the current item in place.
            if (selectedTab == this.tabReference2)
            {
                this.fnSignals.CurrentFunctionItem = this.References2;
                return;
            }
        }
    }
}
