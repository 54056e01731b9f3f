/*
 * Wizard page for a timer's mode and its two time ranges. On show it copies the mode flags from
 * the modality option into three radio buttons and two groups of check boxes. On hide it writes
 * every control's state back to the option. The three Set* methods change tab headers, visibility
 * and keyboard order for the chosen mode, and outside initialization they also reset both ranges
 * and rebind the two time pickers. The inizializzazione flag is raised only while OnBeforeShow
 * runs, so those resets cannot wipe stored values while the page is being filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Timer001
{
    /// <summary>
    /// Interaction logic for Step_20.xaml
    /// </summary>
    public partial class Step_20 : WizardStepPage
    {
        /// <summary>
        /// True only while OnBeforeShow fills the controls. The Set* methods check it, so radio
        /// buttons checked from code there leave the stored time ranges untouched.
        /// </summary>
        private bool inizializzazione;

        public Step_20(FunctionItemTimerModalityOption functionItemTimerModalityOption, FunctionItemSignalWithTwoIntRange functionItemValuedTimeSpanOnOff, Localization.Keys.BaseKey uiStepName)
        {
            InitializeComponent();

            UIStepName = uiStepName;

            FunctionTimerModalityOption = functionItemTimerModalityOption;
            FunctionItemValuedTimeSpanOnOff = functionItemValuedTimeSpanOnOff;

            AddFunctionItem(FunctionTimerModalityOption);
            AddFunctionItem(FunctionItemValuedTimeSpanOnOff);
        }

        private FunctionItemTimerModalityOption FunctionTimerModalityOption { get; set; }
        private FunctionItemSignalWithTwoIntRange FunctionItemValuedTimeSpanOnOff { get; set; }
        /// <summary>
        /// Cast to the timer wizard's view model; it throws InvalidCastException if the page is
        /// hosted by a wizard with another view model type.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        protected override void OnBeforeShow()
        {

            this.inizializzazione = true;
            fentatiaHeader.DataContext = WizardViewModel;

            fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
            fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);

            // When more than one flag is set, the priority is delay, then oscillator, then
            // interval. If none is set, no radio button is checked and no tab layout is applied
            // here. A Checked handler raised by these assignments runs while inizializzazione is
            // still true.
            if (FunctionTimerModalityOption.DelayOnDelayOff.CurrentValue)
                this.delayOffOn.IsChecked = true;
            else if (FunctionTimerModalityOption.Recycler.CurrentValue)
                this.oscillator.IsChecked = true;
            else if (FunctionTimerModalityOption.Interval.CurrentValue)
                this.interval.IsChecked = true;

            // Both check box groups are loaded whatever the mode is; the Set* methods decide which
            // group is visible.
            this.startWithOn.IsChecked = FunctionTimerModalityOption.StartWithOn.CurrentValue;
            this.startWithOff.IsChecked = FunctionTimerModalityOption.StartWithOff.CurrentValue;

            this.eOn.IsChecked = FunctionTimerModalityOption.EOnOption.CurrentValue;
            this.eOff.IsChecked = FunctionTimerModalityOption.EOffOption.CurrentValue;
            this.everyChange.IsChecked = FunctionTimerModalityOption.EOffOnOption.CurrentValue;

            this.delayOffOn.ToolTip = FunctionTimerModalityOption.DelayOnDelayOff.DisplayName;
            this.oscillator.ToolTip = FunctionTimerModalityOption.Recycler.DisplayName;
            this.interval.ToolTip = FunctionTimerModalityOption.Interval.DisplayName;
            // Cleared only after every control is set, so later clicks on the radio buttons do
            // reset the ranges.
            this.inizializzazione = false;
        }

        protected override void OnBeforeHide()
        {
            fentatiaHeader.DataContext = null;
            // Every IsChecked must be non-null here, because Nullable.Value throws
            // InvalidOperationException otherwise. All eight flags are saved, including the hidden
            // group, so an unchecked radio button stores false.
            FunctionTimerModalityOption.StartWithOn.CurrentValue = this.startWithOn.IsChecked.Value;
            FunctionTimerModalityOption.StartWithOff.CurrentValue = this.startWithOff.IsChecked.Value;

            FunctionTimerModalityOption.EOnOption.CurrentValue = this.eOn.IsChecked.Value;
            FunctionTimerModalityOption.EOffOption.CurrentValue = this.eOff.IsChecked.Value;
            FunctionTimerModalityOption.EOffOnOption.CurrentValue = this.everyChange.IsChecked.Value;

            FunctionTimerModalityOption.DelayOnDelayOff.CurrentValue = this.delayOffOn.IsChecked.Value;
            FunctionTimerModalityOption.Recycler.CurrentValue = this.oscillator.IsChecked.Value;
            FunctionTimerModalityOption.Interval.CurrentValue = this.interval.IsChecked.Value;

            this.fentatiaTsPickerOn.Done();
            this.fentatiaTsPickerOff.Done();
        }

        public override void OnBeforeAdvancedHide()
        {
            // Resets both items instead of copying control state back as OnBeforeHide does.
            FunctionTimerModalityOption.Reset();
            FunctionItemValuedTimeSpanOnOff.Reset();
        }


        #region RADIO BUTTON FORCE CLICK

        /// <summary>
        /// Each Checked handler only forwards to the layout rule for its mode; these rules also run
        /// during OnBeforeShow when that code checks a button.
        /// </summary>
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

    #endregion


    #region RADIO BUTTON SELECTION RULES

    /// <summary>
    /// Delay mode shows two time tabs with delay labels and the start-with options, and hides the
    /// options tab. TabIndex sets keyboard focus order, not a tab's position. SelectedIndex picks
    /// an item by its order in tabsGenerator, here the second.
    /// </summary>
    private void SetDelayOffOn()
        {
            tabOnDelay.Visibility = System.Windows.Visibility.Visible;
            tabOnDelay.Header = FunctionTimerModalityOption.DelayTypeTab1Label;

            tabOffDelay.Visibility = System.Windows.Visibility.Visible;
            tabOffDelay.Header = FunctionTimerModalityOption.DelayTypeTab2Label;

            tabOptionsForRecycler.Visibility = System.Windows.Visibility.Collapsed;
            startWithOn.Visibility = startWithOff.Visibility = System.Windows.Visibility.Visible;
            eOn.Visibility = eOff.Visibility = everyChange.Visibility = System.Windows.Visibility.Collapsed;

            this.tabOnDelay.TabIndex = 0;
            this.tabOffDelay.TabIndex = 1;
            this.tabOptionsForRecycler.TabIndex = 2;
            this.tabsGenerator.SelectedIndex = 1;


            if (!inizializzazione)
            {
                // Impostiamo i TimeSpan a 0 perchè se arriva da un impostazione "fuori range" ( es delay con valori presi) ho "disabilitato" il controllo dei valori e qui va
                // in errore il validatore
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 0;
                // Rebinding after the reset makes the pickers show the new zero values.
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        /// <summary>
        /// Oscillator mode shows all three tabs. The start-with boxes are reloaded from the model
        /// rather than kept from the UI, because the model is written only in OnBeforeHide. For
        /// example, if startWithOn is unchecked, the mode is switched and then switched back before
        /// leaving the page, the box returns to its stored value.
        /// </summary>
        private void SetOscillatorOptins()
        {
            tabOnDelay.Visibility = System.Windows.Visibility.Visible;
            tabOnDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab1Label;

            tabOffDelay.Visibility = System.Windows.Visibility.Visible;
            tabOffDelay.Header = FunctionTimerModalityOption.OscillatorTypeTab2Label;

            tabOptionsForRecycler.Visibility = System.Windows.Visibility.Visible;
            tabOptionsForRecycler.Header = FunctionTimerModalityOption.OscillatorTypeTab3Label;

            this.startWithOn.ToolTip = FunctionTimerModalityOption.StartWithOn.DisplayName;
            this.startWithOff.ToolTip = FunctionTimerModalityOption.StartWithOff.DisplayName;
            this.startWithOn.IsChecked = FunctionTimerModalityOption.StartWithOn.CurrentValue;
            this.startWithOff.IsChecked = FunctionTimerModalityOption.StartWithOff.CurrentValue;

            startWithOn.Visibility = startWithOff.Visibility = System.Windows.Visibility.Visible;
            eOn.Visibility = eOff.Visibility = everyChange.Visibility = System.Windows.Visibility.Collapsed;

            this.tabOnDelay.TabIndex = 0;
            this.tabOffDelay.TabIndex = 1;
            this.tabOptionsForRecycler.TabIndex = 2;
            this.tabsGenerator.SelectedIndex = 0; // seleziono on delay

            if (!inizializzazione)
            {
                // Impostiamo i TimeSpan a 0 perchè se arriva da un impostazione "fuori range" ( es delay con valori presi) ho "disabilitato" il controllo dei valori e qui va
                // in errore il validatore
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 0;
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }

        /// <summary>
        /// Interval mode shows one time tab plus the options tab with the edge check boxes, which
        /// are reloaded from the model. TabIndex puts the options tab second in focus order, ahead
        /// of the hidden off tab.
        /// </summary>
        private void SetIntervalOptions()
        {
            tabOnDelay.Visibility = System.Windows.Visibility.Visible;
            tabOnDelay.Header = FunctionTimerModalityOption.IntervalTypeTab1Label;

            tabOffDelay.Visibility = System.Windows.Visibility.Collapsed;

            tabOptionsForRecycler.Visibility = System.Windows.Visibility.Visible;
            tabOptionsForRecycler.Header = FunctionTimerModalityOption.IntervalTypeTab3Label;

            eOn.ToolTip = FunctionTimerModalityOption.EOnOption.DisplayName;
            eOff.ToolTip = FunctionTimerModalityOption.EOffOption.DisplayName;
            everyChange.ToolTip = FunctionTimerModalityOption.EOffOnOption.DisplayName;

            startWithOn.Visibility = startWithOff.Visibility = System.Windows.Visibility.Collapsed;
            eOn.Visibility = eOff.Visibility = everyChange.Visibility = System.Windows.Visibility.Visible;

            eOn.IsChecked = FunctionTimerModalityOption.EOnOption.CurrentValue;
            eOff.IsChecked = FunctionTimerModalityOption.EOffOption.CurrentValue;
            everyChange.IsChecked = FunctionTimerModalityOption.EOffOnOption.CurrentValue;

            this.tabOnDelay.TabIndex = 0;
            this.tabOffDelay.TabIndex = 2;
            this.tabOptionsForRecycler.TabIndex = 1;
            this.tabsGenerator.SelectedIndex = 0; // seleziono on delay

            if (!inizializzazione)
            {
                // Impostiamo i TimeSpan a 0/1 perchè se arriva da un impostazione "fuori range" ( es delay con valori presi) ho "disabilitato" il controllo dei valori e qui va
                // in errore il validatore
                FunctionItemValuedTimeSpanOnOff.RangeOne.CurrentValue = FunctionItemValuedTimeSpanOnOff.RangeTwo.CurrentValue = 1;
                // Unlike the other two modes, both ranges are set to 1 rather than 0 before the
                // pickers are rebound.
                fentatiaTsPickerOn.Bind(FunctionItemValuedTimeSpanOnOff.RangeOne);
                fentatiaTsPickerOff.Bind(FunctionItemValuedTimeSpanOnOff.RangeTwo);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the step name passed to the constructor with the fixed timer configuration
        /// label.
        /// </summary>
        protected override void OnLocalizePage()
        {
            UIStepName = UILabels.TimerConfiguration.ToLocalizationKey();
        }
    }
}
