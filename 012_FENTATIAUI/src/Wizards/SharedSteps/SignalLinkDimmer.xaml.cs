/*
 * Sets up a wizard page where the user links input signals to a dimmer function and sets its
 * level, soft start, soft stop and scenery options for one step such as "S1" to "S5", "OFF" or
 * "100". The main constructor takes up to six optional signal items, one per press pattern, and
 * shows a tab only for each item it gets. It then uses the step code to pick the starting tab and
 * hide controls that step has no use for. On show, the page binds its controls and hands one
 * signal item to the shared fnSignals editor; on hide, it clears those bindings again. Later tab
 * changes swap the editor's item.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.AddFunction.Light004;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    /// <summary>
    /// Interaktionslogik für SignalLinkDimmer.xaml
    /// </summary>
    public partial class SignalLinkDimmer : WizardStepPage
    {

        #region constructor

        /// <summary>
        /// Builds only the controls; header, step, tick count and signal items stay unset.
        /// </summary>
        public SignalLinkDimmer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the header constructor first, so InitializeComponent has created the named
        /// tabs and grids before their Visibility is set here. Each signal item may be null, and
        /// then its tab is collapsed. fiSceneryInfo is read without a null check, so it must be
        /// supplied.
        /// </summary>
        public SignalLinkDimmer(FunctionItemSignal fiShortOnOffLongUpDown, FunctionItemSignal fiShortOnLongUpDown, FunctionItemSignal fiShortOnLongUp, FunctionItemSignal fiShortOffLongDown, FunctionItemSignal fiShortOn, FunctionItemSignal fiShortOff, FunctionItemValuedDimmerScenery fiSceneryInfo, string currentStep, BaseKey header, int numberOfTicks, bool collapsable = false, bool isConstantlLight = false) : this(header, collapsable)
        {
            // Used later as the percentage slider's TickFrequency in OnBeforeShow.
            NumberOfTicks = numberOfTicks;
            this.FIShortOnOffLongUpDown = fiShortOnOffLongUpDown;
            this.FIShortOnLongUpDown = fiShortOnLongUpDown;
            this.FIShortOnLongUp = fiShortOnLongUp;
            this.FIShortOffLongDown = fiShortOffLongDown;
            this.FIShortOn = fiShortOn;
            this.FIShortOff = fiShortOff;
            this.CurrentStep = currentStep;

            // Each non-null item is also registered with the base page through AddFunctionItem, so
            // only items that were passed in are handed to the base page.
            if (FIShortOnOffLongUpDown != null)
            {
                base.AddFunctionItem(FIShortOnOffLongUpDown);
                tabPageOnOffUpDown.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOnOffUpDown.Visibility = Visibility.Collapsed;
            }

            if (FIShortOnLongUpDown != null)
            {
                base.AddFunctionItem(FIShortOnLongUpDown);
                tabPageOnUpDown.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOnUpDown.Visibility = Visibility.Collapsed;
            }

            if (FIShortOnLongUp != null)
            {
                base.AddFunctionItem(FIShortOnLongUp);
                tabPageOnUp.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOnUp.Visibility = Visibility.Collapsed;
            }

            if (FIShortOffLongDown != null)
            {
                base.AddFunctionItem(FIShortOffLongDown);
                tabPageOffDown.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOffDown.Visibility = Visibility.Collapsed;
            }

            if (FIShortOff != null)
            {
                base.AddFunctionItem(FIShortOff);
                tabPageOff.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOff.Visibility = Visibility.Collapsed;
            }

            if (FIShortOn != null)
            {
                base.AddFunctionItem(FIShortOn);
                tabPageOn.Visibility = Visibility.Visible;
            }
            else
            {
                tabPageOn.Visibility = Visibility.Collapsed;
            }

            // Soft start and soft stop rows appear only when the scenery item has them enabled.
            // The step switch below may still hide them.
            FIInfoScenery = fiSceneryInfo;

            lblPercentage.Visibility = grdPercentage.Visibility = Visibility.Visible;
            lblSoftStart.Visibility = grdSoftStart.Visibility = FIInfoScenery.IsSoftStartEnabled.CurrentValue ? Visibility.Visible : Visibility.Collapsed;
            chkSoftStop.Visibility = grdSoftStop.Visibility = FIInfoScenery.IsSoftStopEnabled.CurrentValue ? Visibility.Visible : Visibility.Collapsed;
            grdScenery.Visibility = Visibility.Visible;

            // Everything starts visible and is then trimmed per step. A step code not listed below
            // leaves all controls shown and preselects no tab.
            lblValue.Visibility = lblPercentage.Visibility = sldPercentage.Visibility = Visibility.Visible;
            switch (CurrentStep)
            {
                case "S1":
                    // Uses Hidden rather than Collapsed, so the percentage row keeps its layout
                    // space while invisible.
                    this.tabOnOffSignals.SelectedIndex = 1;
                    lblPercentage.Visibility = grdPercentage.Visibility = Visibility.Hidden;
                    return;
                case "S2":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    return;
                case "S3":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    return;
                case "S4":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    return;
                case "S5":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    return;
                // The off step has no level or soft stop to set, and no scenery, so those controls
                // are collapsed.
                case "OFF":
                    this.tabOnOffSignals.SelectedIndex = 5;
                    lblValue.Visibility = lblPercentage.Visibility = sldPercentage.Visibility = Visibility.Collapsed;
                    sldSoftStop.Visibility = lblValueSoftStop.Visibility = chkSoftStop.Visibility = Visibility.Collapsed;
                    lblValueSoftStop.Visibility = Visibility.Collapsed;
                    grdScenery.Visibility = Visibility.Collapsed;
                    return;
                // The "100" step hides the level slider, the soft start controls and the scenery
                // grid.
                case "100":
                    this.tabOnOffSignals.SelectedIndex = 0;
                    lblValue.Visibility = lblPercentage.Visibility = sldPercentage.Visibility = Visibility.Collapsed;
                    sldSoftStart.Visibility = lblValueSoftStart.Visibility = lblSoftStart.Visibility = Visibility.Collapsed;
                    grdScenery.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Stores the localized step name and whether the page can collapse. The main constructor
        /// relies on this running InitializeComponent.
        /// </summary>
        public SignalLinkDimmer(BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            base.UIStepName = header;
            base.IsCollapsable = isCollapsable;
        }
        #endregion

        #region privat property

        /// <summary>
        /// Direct cast, so it throws InvalidCastException if the wizard's view model is not an
        /// FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)this.IWizardViewModel;
        private int NumberOfTicks { get; set; }
        private FunctionItemValuedDimmerScenery FIInfoScenery { get; set; }
        private FunctionItemSignal FIShortOnOffLongUpDown { get; set; }
        private FunctionItemSignal FIShortOnLongUpDown { get; set; }
        private FunctionItemSignal FIShortOnLongUp { get; set; }
        private FunctionItemSignal FIShortOffLongDown { get; set; }
        private FunctionItemSignal FIShortOff { get; set; }
        private FunctionItemSignal FIShortOn { get; set; }

        /// <summary>
        /// Step code such as "S1" to "S5", "OFF" or "100". It chooses the starting tab here and the
        /// scenery input set in SetupBottomOptions.
        /// </summary>
        private string CurrentStep { get; set; }

        #endregion

        #region OnEvents

        /// <summary>
        /// Tab headers are set in code from localized labels, so they follow the current language.
        /// </summary>
        protected override void OnLocalizePage()
        {
            this.tabPageOn.Header = UILabels.On.Localize();
            this.tabPageOnOffUpDown.Header = UILabels.OnOffUpDown.Localize();
            this.tabPageOnUpDown.Header = UILabels.OnUpDown.Localize();
            this.tabPageOnUp.Header = UILabels.OnUp.Localize();
            this.tabPageOffDown.Header = UILabels.OffDown.Localize();
            this.tabPageOff.Header = UILabels.Off.Localize();
        }

        /// <summary>
        /// Resets the current function's input sets for "100", "OFF" and S2 to S5, including their
        /// scenery settings, whatever step this page shows.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            WizardViewModel.CurrentFunction.Inputs100InfoScenery.Reset();
            WizardViewModel.CurrentFunction.Inputs100P.Reset();
            WizardViewModel.CurrentFunction.InputsOff.Reset();
            WizardViewModel.CurrentFunction.InputsOffInfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS2OnUpDown.Reset();
            WizardViewModel.CurrentFunction.InputsS2OnUp.Reset();
            WizardViewModel.CurrentFunction.InputsS2OnDown.Reset();
            WizardViewModel.CurrentFunction.InputsS2InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS3OnUpDown.Reset();
            WizardViewModel.CurrentFunction.InputsS3InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS4OnUpDown.Reset();
            WizardViewModel.CurrentFunction.InputsS4InfoScenery.Reset();
            WizardViewModel.CurrentFunction.InputsS5OnUpDown.Reset();
            WizardViewModel.CurrentFunction.InputsS5InfoScenery.Reset();
        }

        /// <summary>
        /// Clears the signal editor's item before rebinding, so it never shows an item left over
        /// from the last display.
        /// </summary>
        protected override void OnBeforeShow()
        {
            fnSignals.CurrentFunctionItem = null;
            this.uwpHeader.DataContext = this.IWizardViewModel;

            // Same tab choice as the constructor, made again because the selection may have
            // changed while the page was hidden. Changing the index can raise SelectionChanged,
            // which sets the editor item on its own.
            switch (CurrentStep)
            {
                case "S1":
                    this.tabOnOffSignals.SelectedIndex = 1;
                    break;
                case "S2":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    break;
                case "S3":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    break;
                case "S4":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    break;
                case "S5":
                    this.tabOnOffSignals.SelectedIndex = 2;
                    break;
                case "OFF":
                    this.tabOnOffSignals.SelectedIndex = 5;
                    break;
                case "100":
                    this.tabOnOffSignals.SelectedIndex = 0;
                    break;
            }

            this.sldPercentage.TickFrequency = NumberOfTicks;
            // The soft start and soft stop sliders and the scenery grid all bind to the one
            // scenery item passed to the constructor. OnBeforeHide clears these contexts.
            this.sldSoftStart.DataContext = this.sldSoftStop.DataContext =this.grdScenery.DataContext = FIInfoScenery;

            // Runs after the tab selection above, so it decides the editor's final item. Visible
            // tabs are checked in a fixed order: On, OnOffUpDown, OnUpDown, OnUp, OffDown, Off.
            // The first visible one wins. For example, a page built with only fiShortOff and
            // fiShortOn always ends up on FIShortOn here.
            if (tabPageOn.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOn;
            }
            else if (tabPageOnOffUpDown.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOnOffLongUpDown;
                // When the item already uses signals, the grid's focused row becomes the selected
                // signal, so its details show at once. The On branch skips this step.
                if (FIShortOnOffLongUpDown.ConsumedSignalsCount() > 0)
                {
                    fnSignals.grdSignals.SelectedSignalViewModel = fnSignals.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
            else if (tabPageOnUpDown.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOnLongUpDown;
                if (FIShortOnLongUpDown.ConsumedSignalsCount() > 0)
                {
                    fnSignals.grdSignals.SelectedSignalViewModel = fnSignals.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
            else if (tabPageOnUp.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOnLongUp;
                if (FIShortOnLongUp.ConsumedSignalsCount() > 0)
                {
                    fnSignals.grdSignals.SelectedSignalViewModel = fnSignals.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
            else if (tabPageOffDown.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOffLongDown;
                if (FIShortOffLongDown.ConsumedSignalsCount() > 0)
                {
                    fnSignals.grdSignals.SelectedSignalViewModel = fnSignals.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
            else if (tabPageOff.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIShortOff;
                if (FIShortOff.ConsumedSignalsCount() > 0)
                {
                    fnSignals.grdSignals.SelectedSignalViewModel = fnSignals.grdSignals.dtgSignalsView.GetFocusedRow() as UWPSignalGridRowBaseViewModel;
                }
            }
        }

        /// <summary>
        /// Binds the scenery grid to the current function's scenery input set for this step. The
        /// pattern match makes it do nothing when the view model is not an FnViewModel. An unknown
        /// step code leaves the binding unchanged.
        /// </summary>
        private void SetupBottomOptions()
        {
            if (this.IWizardViewModel is FnViewModel wizardViewModel)
            {
                switch (this.CurrentStep)
                {
                    case "S1":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsS1InfoScenery;
                        break;
                    case "S2":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsS2InfoScenery;
                        break;
                    case "S3":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsS3InfoScenery;
                        break;
                    case "S4":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsS4InfoScenery;
                        break;
                    case "S5":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsS5InfoScenery;
                        break;
                    case "OFF":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.InputsOffInfoScenery;
                        break;
                    case "100":
                        this.grdScenery.DataContext = wizardViewModel.CurrentFunction.Inputs100InfoScenery;
                        break;
                }
            }            
        }

        private void SetupPercentageValueDipendingConstantLightOption()
        {
        }

        /// <summary>
        /// Drops every binding made in OnBeforeShow, so the hidden page stops showing the function
        /// items. OnBeforeShow restores them.
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.sldSoftStart.DataContext = this.sldSoftStop.DataContext = this.grdScenery.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
            fnSignals.DataContext = null;
        }

        #endregion

        #region user Interface Events

        /// <summary>
        /// Clears the editor's DataContext before swapping its item. Reads only AddedItems[0], so
        /// it expects the event to carry one newly selected tab. Tabs are matched by their x:Name
        /// strings, so renaming a tab in the markup means changing the string here too. A tab not
        /// listed leaves the previous item in place.
        /// </summary>
        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            fnSignals.DataContext = null;

            TabItem selectedTab = e.AddedItems[0] as TabItem;
            if (selectedTab.Name == "tabPageOn")
            {
                fnSignals.CurrentFunctionItem = FIShortOn;
            }
            else if (selectedTab.Name == "tabPageOnOffUpDown")
            {
                fnSignals.CurrentFunctionItem = FIShortOnOffLongUpDown;
            }
            else if (selectedTab.Name == "tabPageOnUpDown")
            {
                fnSignals.CurrentFunctionItem = FIShortOnLongUpDown;
            }
            else if (selectedTab.Name == "tabPageOnUp")
            {
                fnSignals.CurrentFunctionItem = FIShortOnLongUp;
            }
            else if (selectedTab.Name == "tabPageOffDown")
            {
                fnSignals.CurrentFunctionItem = FIShortOffLongDown;
            }
            else if (selectedTab.Name == "tabPageOff")
            {
                fnSignals.CurrentFunctionItem = FIShortOff;
            }
        }

        #endregion

    }

    /// <summary>
    /// One-way converter that doubles a numeric binding value, for a ramp display.
    /// </summary>
    public class MultiplierRampConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives 2, the same result as an input of 1. Otherwise the value goes through
            // Convert.ToInt32 and is doubled: 5 gives 10, and the string "7" gives 14. A string
            // that is not a number throws FormatException.
            if (value == null) return 2;
            else return (System.Convert.ToInt32(value)) * 2;
        }


        /// <summary>
        /// Always throws, so bindings through this converter must not write back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
