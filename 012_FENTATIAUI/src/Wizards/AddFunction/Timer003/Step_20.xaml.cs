/*
 * Timer003 variant of the timer configuration step, limited to choosing one of three modes and
 * editing two integer ranges in an on picker and an off picker. OnBeforeShow loads the model into
 * the controls, the mode buttons' handlers reshape the on and off tabs, and OnBeforeHide writes
 * the three mode flags back. The inizializzazione flag, set only during OnBeforeShow, keeps the
 * Set methods from resetting the ranges while the stored mode is restored.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer003
{
    /// <summary>
    /// Interaction logic for Step_20.xaml
    /// </summary>
    public partial class Step_20 : WizardStepPage
    {

        #region Private Variables
        /// <summary>
        /// Read by the Set methods; while it is true, they change only the layout and leave both
        /// ranges as stored.
        /// </summary>
        private bool inizializzazione;
        #endregion


        #region Constructors, Deconstructors, and Factories

        /// <summary>
        /// Constructor
        /// </summary>
        public Step_20(FunctionItemTimerModalityOption functionItemTimerModalityOption, FunctionItemSignalWithTwoIntRange functionItemValuedTimeSpanOnOff, BaseKey uiStepName)
        {
            InitializeComponent();
            UIStepName = uiStepName;
            FunctionTimerModalityOption = functionItemTimerModalityOption;
            FunctionItemValuedTimeSpanOnOff = functionItemValuedTimeSpanOnOff;

            // Both items are registered with the base page and are the same objects that the show,
            // hide and mode methods read and write.
            AddFunctionItem(FunctionTimerModalityOption);
            AddFunctionItem(FunctionItemValuedTimeSpanOnOff);
        }
        #endregion


        #region Private Properties
        private FunctionItemTimerModalityOption FunctionTimerModalityOption { get; set; }

        private FunctionItemSignalWithTwoIntRange FunctionItemValuedTimeSpanOnOff { get; set; }

        /// <summary>
        /// The cast throws InvalidCastException unless the wizard's view model is this namespace's
        /// FnViewModel.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;
        #endregion

        #region Protected Methods

        /// <summary>
        /// Tasks to perform before this page is shown in the wizard
        /// </summary>
        protected override void OnBeforeShow()
        {
            inizializzazione = true;
            fentatiaHeader.DataContext = WizardViewModel;
            fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
            fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);

            // The first true flag wins, in the order delay, recycler, interval; with none set, no
            // mode button is checked and the tabs keep their current layout.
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
            // Only the three mode flags are saved; Value throws InvalidOperationException if a
            // button's IsChecked is null.
            FunctionTimerModalityOption.DelayOnDelayOff.CurrentValue = delayOffOn.IsChecked.Value;
            FunctionTimerModalityOption.Recycler.CurrentValue = oscillator.IsChecked.Value;
            FunctionTimerModalityOption.Interval.CurrentValue = interval.IsChecked.Value;
            fentatiaTsPickerOn.Done();
            fentatiaTsPickerOff.Done();
        }

        /// <summary>
        /// <see cref="WizardStepPage.OnBeforeHide"/>.  This is called when the Advanced button (if enabled) is clicked.
        /// Remove things that are associated during wizard completion and leave the resulting function as is if opening in advance mode.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Resets both shared items instead of copying the controls into them as OnBeforeHide
            // does.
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

            // Delay mode shows both tabs and opens on index 1 of tabsGenerator; the other modes
            // open on index 0.
            tabOnDelay.TabIndex = 0;
            tabOffDelay.TabIndex = 1;

            tabsGenerator.SelectedIndex = 1;

            // After a user switch to delay mode, both ranges are set to 0 and the pickers are
            // bound to them again; during OnBeforeShow this is skipped.
            if (!inizializzazione)
            {
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 0;
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        private void SetOscillatorOptins()
        {
            // Shows the same two tabs as delay mode, but with oscillator labels.
            tabOnDelay.Visibility = tabOffDelay.Visibility = Visibility.Visible;

            tabOnDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab1Label;

            tabOffDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab2Label;

            tabOnDelay.TabIndex = 0;
            tabOffDelay.TabIndex = 1;

            tabsGenerator.SelectedIndex = 0;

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

            // Interval mode hides the off tab and moves it to TabIndex 2, leaving only the on tab
            // visible.
            tabOffDelay.Visibility = Visibility.Collapsed;

            tabOnDelay.TabIndex = 0;
            tabOffDelay.TabIndex = 2;

            tabsGenerator.SelectedIndex = 0;

            if (!inizializzazione)
            {
                // Interval mode resets both ranges to 1 instead of 0; for example, switching from
                // oscillator with ranges 5 and 3 gives 1 and 1.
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
            // Overrides the step name given to the constructor with the timer configuration label
            // key.
            UIStepName = UILabels.TimerConfiguration.ToLocalizationKey();
        }

        #endregion


    }
}
