/*
 * Shows one wizard step that edits two digital signal items, one for the up movement and one for
 * the down movement, each on its own tab. A single signal grid, fnSignals, serves both tabs, and
 * the selected tab decides which item it shows. OnBeforeShow binds the header and starts on the up
 * tab, and the tab SelectionChanged handler swaps the grid's item. OnBeforeHide clears both
 * bindings, and OnBeforeAdvancedHide resets both items.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind002
{
    /// <summary>
    /// Interaction logic for Step_DigitalSignal.xaml
    /// </summary>
    public partial class Step_DigitalSignal : WizardStepPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Step_DigitalSignal()
        {
            // This constructor only builds the visual tree; it sets no signal items, step name or
            // collapsibility.
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fiSignalOnUp">FunctionItemSignal</param>
        /// <param name="currentStep">Step in uso.</param>
        public Step_DigitalSignal(FunctionItemSignal fiSignalOnUp, FunctionItemSignal fiSignalOnDown, string currentStep, Localization.Keys.BaseKey header, bool collapsable = false)
            : this(header, collapsable)
        {
            // The chained constructor has already run InitializeComponent and set the step name
            // and collapsibility, so the controls exist before the items are stored and registered
            // here.
            FISignalOnUp = fiSignalOnUp;
            FISignalOnDown = fiSignalOnDown;
            CurrentStep = currentStep;
            AddFunctionItem(FISignalOnUp);
            AddFunctionItem(FISignalOnDown);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="header"></param>
        public Step_DigitalSignal(Localization.Keys.BaseKey header, bool isCollapsable = false)
        {
            this.InitializeComponent();
            this.UIStepName = header;
            this.IsCollapsable = isCollapsable;
        }

        /// <summary>
        /// Get view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            // Null when the wizard's view model is not this namespace's FnViewModel, since the
            // cast uses as.
            get { return (this.IWizardViewModel as FnViewModel); }
        }

        /// <summary>
        /// Get/Set function signal
        /// </summary>
        private FunctionItemSignal FISignalOnUp { get; set; }

        private FunctionItemSignal FISignalOnDown { get; set; }

        /// <summary>
        /// Get/Set current step
        /// </summary>
        private string CurrentStep { get; set; }

        /// <summary>
        /// Localize ...
        /// </summary>
        protected override void OnLocalizePage()
        {
            // Tab headers come from localization keys rather than fixed text.
            this.tabPageDigitalSignalOnUp.Header = Extensions.LocalizationExtensions.Localize(UILabels.UpSignal);
            this.tabPageDigitalSignalOnDown.Header = Extensions.LocalizationExtensions.Localize(UILabels.DownSignal);
        }

        /// <summary>
        /// Delete current function
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Both items are reset together, since the step edits them as a pair.
            FISignalOnUp.Reset();
            FISignalOnDown.Reset();
        }

        /// <summary>
        /// Show My dataContext
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = IWizardViewModel;
            // Selecting the up tab can raise SelectionChanged, which already points the grid at
            // the up item. The visibility checks then choose again and fall back to the down item
            // when the up tab is not visible.
            this.tabOnOffSignals.SelectedItem = tabPageDigitalSignalOnUp;
            if (this.tabPageDigitalSignalOnUp.Visibility == Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = FISignalOnUp;
            }
            else if (this.tabPageDigitalSignalOnDown.Visibility == Visibility.Visible)
            {
                this.fnSignals.CurrentFunctionItem = FISignalOnDown;
            }
        }

        /// <summary>
        /// Clear my dataContext
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.fnSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// Change view model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.fnSignals.DataContext = null;
            // AddedItems holds the newly selected tab. A tab that is neither the up nor the down
            // page leaves the grid's item unchanged.
            TabItem selectedTabPage = e.AddedItems[0] as TabItem;
            if (selectedTabPage == this.tabPageDigitalSignalOnUp)
            {
                this.fnSignals.CurrentFunctionItem = FISignalOnUp;
            }
            else if (selectedTabPage == this.tabPageDigitalSignalOnDown)
            {
                this.fnSignals.CurrentFunctionItem = FISignalOnDown;
            }
        }
    }
}
