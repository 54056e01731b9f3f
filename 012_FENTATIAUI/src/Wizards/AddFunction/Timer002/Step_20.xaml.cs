/*
 * Timer configuration step of a WPF wizard that edits two shared model items: a set of boolean
 * mode options and a pair of integer ranges shown in an on picker and an off picker. OnBeforeShow
 * copies the model into the controls and checks the stored mode button, whose Checked handlers
 * reshape the tabs and check boxes through the Set methods. OnBeforeHide copies the control states
 * back. The inizializzazione flag is raised only during OnBeforeShow and stops the Set methods
 * from resetting the ranges while the stored state is restored, so only a later mode change clears
 * the times.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer002
{
    /// <summary>
    /// Interaction logic for Step_20.xaml
    /// </summary>
    public partial class Step_20 : WizardStepPage
    {

        #region Private Variables
        /// <summary>
        /// True only while OnBeforeShow runs; the three Set methods read it to decide whether a
        /// mode change should reset both ranges.
        /// </summary>
        private bool inizializzazione;
        #endregion


        #region Constructors, Deconstructors, and Factories
       
        /// <summary>
        /// Constructor
        /// </summary>
        public Step_20(FunctionItemTimerModalityOption functionItemTimerModalityOption, FunctionItemSignalWithTwoIntRange functionItemValuedTimeSpanOnOff,BaseKey uiStepName)
        {
            InitializeComponent();
            UIStepName = uiStepName;
            FunctionTimerModalityOption = functionItemTimerModalityOption;
            FunctionItemValuedTimeSpanOnOff = functionItemValuedTimeSpanOnOff;

            // Both items are handed to the base page through AddFunctionItem; the same instances
            // are read and written by the show, hide and mode-change methods below.
            AddFunctionItem(FunctionTimerModalityOption);
            AddFunctionItem(FunctionItemValuedTimeSpanOnOff);
        }
        #endregion


        #region Private Properties
        private FunctionItemTimerModalityOption FunctionTimerModalityOption { get; set; }

        private FunctionItemSignalWithTwoIntRange FunctionItemValuedTimeSpanOnOff { get; set; }

        /// <summary>
        /// The cast runs on every access, so the wizard's view model must be this namespace's
        /// FnViewModel or it throws InvalidCastException.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        #endregion

        #region Protected Methods

        /// <summary>
        /// Tasks to perform before this page is shown in the wizard
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Set before any mode button is checked below, so a Set method run as a result of
            // those checks keeps the stored range values.
            inizializzazione = true;
            fentatiaHeader.DataContext = WizardViewModel;
            fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
            fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);

            // Only the first true mode in the order delay, recycler, interval is checked; if none
            // is true, no mode button is checked and this method does not change the tab layout.
            if (FunctionTimerModalityOption.DelayOnDelayOff.CurrentValue)
            {
                delayOffOn.IsChecked = true;
            }
            else if (FunctionTimerModalityOption.Recycler.CurrentValue)
            {
                oscillator.IsChecked = true;
            }
            else if (FunctionTimerModalityOption.Interval.CurrentValue)
            {
                interval.IsChecked = true;
            }

            // These run after the mode is set, so they overwrite whatever SetOscillatorOptins or
            // SetIntervalOptions loaded into the same boxes; all five are restored whatever the
            // mode.
            startWithOn.IsChecked = FunctionTimerModalityOption.StartWithOn.CurrentValue;
            startWithOff.IsChecked = FunctionTimerModalityOption.StartWithOff.CurrentValue;
            eOn.IsChecked = FunctionTimerModalityOption.EOnOption.CurrentValue;
            eOff.IsChecked = FunctionTimerModalityOption.EOffOption.CurrentValue;
            everyChange.IsChecked = FunctionTimerModalityOption.EOffOnOption.CurrentValue;

            delayOffOn.ToolTip = FunctionTimerModalityOption.DelayOnDelayOff.DisplayName;
            oscillator.ToolTip = FunctionTimerModalityOption.Recycler.DisplayName;
            interval.ToolTip = FunctionTimerModalityOption.Interval.DisplayName;
            inizializzazione = false;
        }

        /// <summary>
        /// Tasks to perform before this page is hidden in the wizard
        /// </summary>
        protected override void OnBeforeHide()
        {
            fentatiaHeader.DataContext = null;
            // IsChecked is a nullable bool, so Value throws InvalidOperationException if any of
            // these controls is indeterminate; all eight states are saved, even for boxes that the
            // current mode has collapsed.
            FunctionTimerModalityOption.StartWithOn.CurrentValue = startWithOn.IsChecked.Value;
            FunctionTimerModalityOption.StartWithOff.CurrentValue = startWithOff.IsChecked.Value;
            FunctionTimerModalityOption.EOnOption.CurrentValue = eOn.IsChecked.Value;
            FunctionTimerModalityOption.EOffOption.CurrentValue = eOff.IsChecked.Value;
            FunctionTimerModalityOption.EOffOnOption.CurrentValue = everyChange.IsChecked.Value;
            FunctionTimerModalityOption.DelayOnDelayOff.CurrentValue = delayOffOn.IsChecked.Value;
            FunctionTimerModalityOption.Recycler.CurrentValue = oscillator.IsChecked.Value;
            FunctionTimerModalityOption.Interval.CurrentValue = interval.IsChecked.Value;
            // Both pickers get Done after the mode flags are stored, pairing with the Bind calls
            // made on show and on mode change.
            fentatiaTsPickerOn.Done();
            fentatiaTsPickerOff.Done();
        }

        /// <summary>
        /// <see cref="WizardStepPage.OnBeforeHide"/>.  This is called when the Advanced button (if enabled) is clicked.
        /// Remove things that are associated during wizard completion and leave the resulting function as is if opening in advance mode.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Both shared items are reset here instead of being written from the controls as
            // OnBeforeHide does.
            FunctionTimerModalityOption.Reset();
            FunctionItemValuedTimeSpanOnOff.Reset();
        }
        #endregion

        #region Private Methods
        private void delayOffOn_Checked(object sender, RoutedEventArgs e)
        {
            SetDelayOffOn();
        }


        private void oscillator_Checked(object sender, RoutedEventArgs e)
        {
            SetOscillatorOptins();
        }

        private void interval_Checked(object sender, RoutedEventArgs e)
        {
            SetIntervalOptions();
        }


        private void SetDelayOffOn()
        {
            tabOnDelay.Visibility = Visibility.Visible;
            tabOnDelay.Header = FunctionTimerModalityOption.DelayTypeTab1Label;

            tabOffDelay.Visibility = Visibility.Visible;
            tabOffDelay.Header = FunctionTimerModalityOption.DelayTypeTab2Label;


            tabOptionsForRecycler.Visibility = Visibility.Collapsed;

            startWithOn.Visibility = startWithOff.Visibility = Visibility.Visible;

            eOn.Visibility = eOff.Visibility = everyChange.Visibility = Visibility.Collapsed;

            tabOnDelay.TabIndex = 0;
            tabOffDelay.TabIndex = 1;
            tabOptionsForRecycler.TabIndex = 2;

            // Delay mode opens on index 1 of tabsGenerator, while the oscillator and interval
            // modes open on index 0.
            tabsGenerator.SelectedIndex = 1;

            // Skipped during OnBeforeShow; after a user switch to delay mode, both ranges become 0
            // and the pickers are bound again to the same range objects.
            if (!inizializzazione)
            {
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue  = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 0;
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        private void SetOscillatorOptins()
        {
            // Oscillator mode is the only one that shows all three tabs, each with an oscillator
            // label.
            tabOnDelay.Visibility = tabOffDelay.Visibility = tabOptionsForRecycler.Visibility = Visibility.Visible;

            tabOnDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab1Label;

            tabOffDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab2Label;

            tabOptionsForRecycler.Header = FunctionTimerModalityOption.OscillatorTypeTab3Label;

            startWithOn.ToolTip = FunctionTimerModalityOption.StartWithOn.DisplayName;
            startWithOff.ToolTip = FunctionTimerModalityOption.StartWithOff.DisplayName;
            // The start boxes are reloaded from the model, so switching to this mode shows the
            // stored values rather than clicks made earlier on this page that were not yet saved.
            startWithOn.IsChecked = FunctionTimerModalityOption.StartWithOn.CurrentValue;
            startWithOff.IsChecked = FunctionTimerModalityOption.StartWithOff.CurrentValue;

            startWithOn.Visibility = startWithOff.Visibility = Visibility.Visible;

            eOn.Visibility = eOff.Visibility = everyChange.Visibility = Visibility.Collapsed;

            tabOnDelay.TabIndex = 0;
            tabOffDelay.TabIndex = 1;
            tabOptionsForRecycler.TabIndex = 2;

            tabsGenerator.SelectedIndex = 0;

            // As in delay mode, a user switch here sets both ranges to 0 and rebinds the pickers.
            if (!inizializzazione)
            {
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 0;
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        private void SetIntervalOptions()
        {
            tabOnDelay.Visibility = Visibility.Visible;
            tabOnDelay.Header = FunctionTimerModalityOption.IntervalTypeTab1Label;

            // Interval mode hides the off tab while the on tab and the options tab, relabelled for
            // interval, stay shown.
            tabOffDelay.Visibility = Visibility.Collapsed;

            tabOptionsForRecycler.Visibility = Visibility.Visible;
            tabOptionsForRecycler.Header =  FunctionTimerModalityOption.IntervalTypeTab3Label;

            eOn.ToolTip = FunctionTimerModalityOption.EOnOption.DisplayName;
            eOff.ToolTip = FunctionTimerModalityOption.EOffOption.DisplayName;
            everyChange.ToolTip =FunctionTimerModalityOption.EOffOnOption.DisplayName;

            // The start boxes give way to the eOn, eOff and everyChange boxes, which are reloaded
            // from the model just as the start boxes are in oscillator mode.
            startWithOn.Visibility = startWithOff.Visibility = Visibility.Collapsed;

            eOn.Visibility = eOff.Visibility = everyChange.Visibility = Visibility.Visible;
            eOn.IsChecked = FunctionTimerModalityOption.EOnOption.CurrentValue;
            eOff.IsChecked = FunctionTimerModalityOption.EOffOption.CurrentValue;
            everyChange.IsChecked = FunctionTimerModalityOption.EOffOnOption.CurrentValue;

            tabOnDelay.TabIndex = 0;
            // The collapsed off tab moves to TabIndex 2 and the options tab to 1, so keyboard
            // order follows the two visible tabs.
            tabOffDelay.TabIndex = 2;
            tabOptionsForRecycler.TabIndex = 1;

            tabsGenerator.SelectedIndex = 0;

            if (!inizializzazione)
            {
                // Unlike the other two modes, a user switch to interval mode sets both ranges to
                // 1, not 0; for example, moving from delay with ranges 30 and 10 leaves 1 and 1.
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 1;
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        /// <summary>
        /// Localize the page
        /// </summary>
        protected override void OnLocalizePage()
        {
            // Replaces the step name passed to the constructor with the timer configuration label
            // key whenever the page is localized.
            UIStepName = UILabels.TimerConfiguration.ToLocalizationKey();
        }

        #endregion

       
    }
}
