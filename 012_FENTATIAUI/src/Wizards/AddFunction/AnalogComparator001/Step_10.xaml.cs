/*
 * Shows and stores how an analog comparator compares its input: one of four modes (lower than,
 * higher than, inside or outside an interval), a roller-blind flag, thresholds, hysteresis and
 * on/off delays. OnBeforeShow copies the mode flags into the controls, binds the editors to the
 * two function items and sets threshold captions, ranges and the reference's measure unit from the
 * first consumed input signal. While the page is shown, the radio-button handlers keep the mode
 * flags and captions in step, guarded by IsSetupDone. OnBeforeHide writes the choices back, may
 * adjust the output range values, then unbinds everything.
 */
using ConsumedSignalsLinker = FENTATIA.Model.Management.ConsumedSignalsLinker;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.UI.Core.Wizards;
using NLog;
using FENTATIA.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Wizards.AddFunction.AnalogComparator001
{
    /// <summary>
    /// Interaction logic for Step_10.xaml
    /// </summary>
    public partial class Step_10 : WizardStepPage
    {
        /// <summary>
        /// True only between the end of the bindings in OnBeforeShow and the start of the unbinding
        /// in OnBeforeHide; rbOptChecked re-runs the caption and range setup only while it is true.
        /// </summary>
        private bool IsSetupDone = false;
        /// <summary>
        /// The roller-blind flag as it stood when the page was shown, so that OnBeforeHide can tell
        /// when the user has just switched roller-blind mode off.
        /// </summary>
        private bool IsTiltModality;
        /// <summary>
        /// Keeps both items for the bindings and passes each to AddFunctionItem; header becomes the
        /// step's name.
        /// </summary>
        public Step_10(FunctionComparatorModeOption functionComparatorModeOption, FunctionItemSignalWithFourDoubleRange functionComparatorModeOptionHysteresy, Localization.Keys.BaseKey header)
        {
            InitializeComponent();
            this.IPageViewModel = new BaseWizardPageViewModel();
            this.UIStepName     = header;
            FunctionComparatorModeOption    = functionComparatorModeOption;
            FunctionComparatorModeOptionHysteresy    = functionComparatorModeOptionHysteresy;
            this.AddFunctionItem(FunctionComparatorModeOption);
            this.AddFunctionItem(FunctionComparatorModeOptionHysteresy);
        }
        /// <summary>
        /// Holds the mode flags, the roller-blind flag, the hysteresis-as-value setting and the
        /// delays; bound to most editors on this page.
        /// </summary>
        private FunctionComparatorModeOption FunctionComparatorModeOption { get; set; }
        /// <summary>
        /// Holds the threshold values (RangeOne and RangeTree carry the captions) and the second
        /// hysteresis value shown when hysteresis is not entered as a value.
        /// </summary>
        private FunctionItemSignalWithFourDoubleRange FunctionComparatorModeOptionHysteresy { get; set; }
        BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }
        /// <summary>
        /// The cast passes null through, which is why
        /// InitializeGraphicsStatusDependingTheOtherSteps can test for null; any other
        /// non-FnViewModel object would make the cast throw.
        /// </summary>
        FnViewModel WizardViewModel
        {
            get { return (FnViewModel)IWizardViewModel; }
        }

        // ******************   METHODS ******************** //
        protected override void OnBeforeShow()
        {
            // The checkbox mirrors the model flag exactly, so a page shown again starts from the
            // stored choice.
            if (FunctionComparatorModeOption.IsRollerblindComparator)
            {
                ynForRollerblinds.IsChecked = true;
            }
            else
            {
                ynForRollerblinds.IsChecked = false;
            }
            // The first true flag in this order wins; if none is set, no mode radio button is
            // checked by this code.
            if (FunctionComparatorModeOption.LowerThan)
            {
                rbLowerThan.IsChecked = true;
            }
            else if (FunctionComparatorModeOption.HigherThan)
            {
                rbHigherThan.IsChecked = true;
            }
            else if (FunctionComparatorModeOption.OutsideInterval)
            {
                rbOutsideInterval.IsChecked = true;
            }
            else if (FunctionComparatorModeOption.InsideInterval)
            {
                rbInsideInterval.IsChecked = true;
            }
            // DataContexts are set each time the page is shown and cleared in OnBeforeHide, so the
            // editors are bound only while the page is visible.
            rbEnableHysteresysAsOffset.DataContext = lblHysteresysValue.DataContext = spinHysteresysValue.DataContext = FunctionComparatorModeOption;
            lblDelayOn.DataContext = spinDelayOn.DataContext = lblDelayOff.DataContext = spinDelayOff.DataContext = FunctionComparatorModeOption;
            uwpHeader.DataContext = WizardViewModel;
            grdGateFunction.DataContext = FunctionComparatorModeOption;

            // The threshold and second-hysteresis editors bind to the range item, not to the mode
            // option.
            lblThresold1.DataContext = spinThresold1.DataContext = lblThresold2.DataContext = spinThresold2.DataContext = lblHysteresys1.DataContext = spinHysteresys1.DataContext = FunctionComparatorModeOptionHysteresy;
            // Set only after the radio buttons have been checked above, so rbOptChecked, if raised
            // by those assignments, updates the flags but skips the caption setup; that setup is
            // then run once, explicitly, on the next line.
            IsSetupDone = true;
            InitializeGraphicsStatusDependingTheOtherSteps();
            // Same visibility switch as rdb_Checked, applied once here because no Checked event is
            // raised for the state the control already has.
            if (rbEnableHysteresysAsOffset.IsChecked)
            {
                lblHysteresysValue.Visibility       = Visibility.Visible;
                spinHysteresysValue.Visibility      = Visibility.Visible;
                spinHysteresys1.Visibility          = Visibility.Hidden;
                lblHysteresys1.Visibility           = Visibility.Hidden;
            }
            else
            {
                lblHysteresysValue.Visibility       = Visibility.Hidden;
                spinHysteresysValue.Visibility      = Visibility.Hidden;
                spinHysteresys1.Visibility          = Visibility.Visible;
                lblHysteresys1.Visibility           = Visibility.Visible;

            }
            // Attached on every show and detached in OnBeforeHide, so repeated visits never stack
            // duplicate handlers.
            this.rbEnableHysteresysAsOffset.rdbNo.Checked += this.rdb_Checked;
            this.rbEnableHysteresysAsOffset.rdbYes.Checked += this.rdb_Checked;
            // Taken at show time and compared in OnBeforeHide with the checkbox state at hide
            // time.
            IsTiltModality = FunctionComparatorModeOption.IsRollerblindComparator;
        }

        /// <summary>
        /// Detaches the handlers, writes the checkbox and radio-button state back to the model,
        /// adjusts the output range values where needed, and clears every DataContext set in
        /// OnBeforeShow.
        /// </summary>
        protected override void OnBeforeHide()
        {
            // remove eventhandlers
            this.rbEnableHysteresysAsOffset.rdbNo.Checked -= this.rdb_Checked;
            this.rbEnableHysteresysAsOffset.rdbYes.Checked -= this.rdb_Checked;
            // The model flag always ends equal to the checkbox, whatever it held before.
            if (ynForRollerblinds.IsChecked)
            {
                FunctionComparatorModeOption.IsRollerblindComparator = true;
            }
            else
            {
                FunctionComparatorModeOption.IsRollerblindComparator = false;
            }
            // Exactly one mode flag is left true; if no radio button is checked, the previous
            // flags are kept.
            if ((bool)rbLowerThan.IsChecked)
            {
                FunctionComparatorModeOption.LowerThan = true;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if ((bool)rbHigherThan.IsChecked)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = true;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if ((bool)rbOutsideInterval.IsChecked)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = true;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if ((bool)rbInsideInterval.IsChecked)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = true;
            }

            // Outside roller-blind mode, output values above 100 are pulled back: RangeOne becomes
            // 0 and RangeTwo becomes 100; for example 150 and 200 become 0 and 100, while 40 and
            // 80 stay as they are.
            if (!FunctionComparatorModeOption.IsRollerblindComparator)
            {
                FunctionItemSignalWithTwoIntRange outputs = WizardViewModel.CurrentFunction.Outputs;
                if (outputs != null)
                {
                    if (outputs.RangeOne.CurrentValue > 100)
                    {
                        outputs.RangeOne.CurrentValue = 0;
                    }
                    if (outputs.RangeTwo.CurrentValue > 100)
                    {
                        outputs.RangeTwo.CurrentValue = 100;
                    }
                }
            }
            // Cleared before unbinding so that radio-button events raised from here on do not
            // rebuild captions or ranges.
            IsSetupDone = false;
            lblHysteresysValue.DataContext = spinHysteresysValue.DataContext = rbEnableHysteresysAsOffset.DataContext = spinDelayOn.DataContext = lblDelayOn.DataContext = spinDelayOff.DataContext = lblDelayOff.DataContext = lblHysteresys1.DataContext = spinHysteresys1.DataContext = grdGateFunction.DataContext = uwpHeader.DataContext = lblThresold1.DataContext = spinThresold1.DataContext = lblThresold2.DataContext = spinThresold2.DataContext = null;
            // When roller-blind mode was on at show time and is off now, the outputs are set to 0
            // and 1; this runs after the clamp above, so its values are the ones that remain.
            if (IsTiltModality && !ynForRollerblinds.IsChecked)
            {
                WizardViewModel.CurrentFunction.Outputs.RangeOne.CurrentValue = 0;
                WizardViewModel.CurrentFunction.Outputs.RangeTwo.CurrentValue = 1;
            }
        }
        // ******************   EVENTHANDLER ******************** //

        private void rdb_Checked(object sender, RoutedEventArgs e)
        {
            // Yes shows the single hysteresis value editor bound to the mode option; No shows the
            // hysteresis editor bound to the range item. Hidden, not Collapsed, keeps the layout
            // from shifting when the user toggles.
            if (rbEnableHysteresysAsOffset.IsChecked)
            {
                lblHysteresysValue.Visibility       = Visibility.Visible;
                spinHysteresysValue.Visibility      = Visibility.Visible;
                spinHysteresys1.Visibility          = Visibility.Hidden;
                lblHysteresys1.Visibility           = Visibility.Hidden;
            }
            else
            {
                lblHysteresysValue.Visibility       = Visibility.Hidden;
                spinHysteresysValue.Visibility      = Visibility.Hidden;
                spinHysteresys1.Visibility          = Visibility.Visible;
                lblHysteresys1.Visibility           = Visibility.Visible;
            }
        }

        #region Method(s) helping to setup the threshold controls
        /// <summary>
        /// Method used to set visibility, captions and ranges of the threshold controls
        /// </summary>
        private void InitializeGraphicsStatusDependingTheOtherSteps()
        {
            // Both thresholds and the hysteresis spinner get the range -100000 to 100000, the same
            // bounds written to the reference ranges below.
            int      minrange       = -100000    , maxrange       = 100000;
            // The second threshold exists only for the two interval modes; Collapsed removes it
            // from the layout for the single-threshold modes.
            if (FunctionComparatorModeOption.InsideInterval || FunctionComparatorModeOption.OutsideInterval)
            {
                lblThresold2.Visibility = spinThresold2.Visibility = Visibility.Visible;
            }
            else
            {
                lblThresold2.Visibility = spinThresold2.Visibility = Visibility.Collapsed;
            }
            // With no wizard view model only the second-threshold visibility and the hysteresis
            // minimum are applied; captions, spinner bounds and reference ranges stay as they
            // were.
            if (WizardViewModel != null)
            {
                // The warning appears when more than one input signal is consumed, because only
                // the first one is used for units below.
                if (WizardViewModel.CurrentFunction.InputsSignals.ConsumedSignalsCount() > 1)
                {
                    lblWarning.Visibility = Visibility.Visible;
                }
                else
                {
                    lblWarning.Visibility = Visibility.Hidden;
                }
                // With at least one consumed signal, captions and reference ranges use that
                // signal's measure unit; with none, MeasureUnits.Digit is used instead.
                if (WizardViewModel.CurrentFunction.InputsSignals.ConsumedSignalsCount() > 0)
                {
                    // Only the first consumed signal is read, and only its measure unit at index
                    // 0.
                    ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject signal = WizardViewModel.CurrentFunction.InputsSignals.ConsumedSignals()[0];
                    // A null first signal skips the whole setup, leaving the previous captions,
                    // bounds and reference units in place.
                    if (signal != null)
                    {
                        // Interval modes label RangeOne as the low threshold and RangeTree as the
                        // high one; the other modes give both the same single threshold caption.
                        if (FunctionComparatorModeOption.InsideInterval || FunctionComparatorModeOption.OutsideInterval)
                        {
                            FunctionComparatorModeOptionHysteresy.RangeOne.DisplayName = UILabels.ThresholdLow.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(signal.GetMeasureUnit(0)) + ")";
                            FunctionComparatorModeOptionHysteresy.RangeTree.DisplayName = UILabels.ThresholdHigh.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(signal.GetMeasureUnit(0)) + ")";
                            FunctionComparatorModeOption.HysteresisAsValue.DisplayName  = UILabels.Hysteresis.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(signal.GetMeasureUnit(0)) + ")";

                            spinThresold1.MinValue = minrange; spinThresold1.MaxValue = maxrange;
                            spinThresold2.MinValue = minrange; spinThresold2.MaxValue = maxrange;
                            spinHysteresysValue.MinValue = minrange; spinHysteresysValue.MaxValue = maxrange;
                        }
                        else
                        {
                            FunctionComparatorModeOptionHysteresy.RangeOne.DisplayName = FunctionComparatorModeOptionHysteresy.RangeTree.DisplayName = UILabels.Threshold.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(signal.GetMeasureUnit(0)) + ")";
                            FunctionComparatorModeOption.HysteresisAsValue.DisplayName = UILabels.Hysteresis.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(signal.GetMeasureUnit(0)) + ")";
                        }
                        // Whichever mode branch ran, the spinners end with the bounds -100000 to
                        // 100000.
                        spinThresold1.MinValue = minrange; spinThresold1.MaxValue = maxrange;
                        spinThresold2.MinValue = minrange; spinThresold2.MaxValue = maxrange;
                        spinHysteresysValue.MinValue = minrange; spinHysteresysValue.MaxValue = maxrange;

                        // The reference's two ranges are kept identical: same measure unit, limits
                        // and data format, all derived from the signal's unit so stored values
                        // match what is shown in the captions.
                        WizardViewModel.CurrentFunction.Reference.RangeOne.MeasureUnit = WizardViewModel.CurrentFunction.Reference.RangeTree.MeasureUnit     = signal.GetMeasureUnit(0);
                        WizardViewModel.CurrentFunction.Reference.RangeOne.MinValue = WizardViewModel.CurrentFunction.Reference.RangeTree.MinValue           = -100000;
                        WizardViewModel.CurrentFunction.Reference.RangeOne.MaxValue = WizardViewModel.CurrentFunction.Reference.RangeTree.MaxValue           = 100000;
                        // The data format is chosen from the measure unit by the helper, so
                        // changing the unit source here also changes the format.
                        WizardViewModel.CurrentFunction.Reference.RangeOne.ParameterDataFormat  = WizardViewModel.CurrentFunction.Reference.RangeTree.ParameterDataFormat = MeasureUnitConversionHelper.ManageDatatypeByMeasureUnit(signal.GetMeasureUnit(0));
                    }
                }
                else
                {
                    // Same caption logic as the signal branch, with every unit fixed to
                    // MeasureUnits.Digit.
                    if (FunctionComparatorModeOption.InsideInterval || FunctionComparatorModeOption.OutsideInterval)
                    {
                        FunctionComparatorModeOptionHysteresy.RangeOne.DisplayName = UILabels.ThresholdLow.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(MeasureUnits.Digit) + ")";
                        FunctionComparatorModeOptionHysteresy.RangeTree.DisplayName = UILabels.ThresholdHigh.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(MeasureUnits.Digit) + ")";
                        FunctionComparatorModeOption.HysteresisAsValue.DisplayName = UILabels.Hysteresis.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(MeasureUnits.Digit) + ")";
                        spinThresold1.MinValue = minrange; spinThresold1.MaxValue = maxrange;
                        spinThresold2.MinValue = minrange; spinThresold2.MaxValue = maxrange;
                        spinHysteresysValue.MinValue = minrange; spinHysteresysValue.MaxValue = maxrange;
                    }
                    else
                    {
                        FunctionComparatorModeOptionHysteresy.RangeOne.DisplayName = FunctionComparatorModeOptionHysteresy.RangeTree.DisplayName = UILabels.Threshold.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(MeasureUnits.Digit) + ")";
                    }
                    // The hysteresis caption is set here for both mode branches, so it is written
                    // twice when an interval mode is selected.
                    FunctionComparatorModeOption.HysteresisAsValue.DisplayName = UILabels.Hysteresis.Localize() + " (" + MeasureUnitConversionHelper.CreateMeasureUnitString(MeasureUnits.Digit) + ")";
                    spinThresold1.MinValue = minrange; spinThresold1.MaxValue = maxrange;
                    spinThresold2.MinValue = minrange; spinThresold2.MaxValue = maxrange;
                    spinHysteresysValue.MinValue = minrange; spinHysteresysValue.MaxValue = maxrange;

                    // Without an input signal the reference falls back to Digit with the same
                    // -100000 to 100000 limits.
                    WizardViewModel.CurrentFunction.Reference.RangeOne.MeasureUnit = WizardViewModel.CurrentFunction.Reference.RangeTree.MeasureUnit = MeasureUnits.Digit;
                    WizardViewModel.CurrentFunction.Reference.RangeOne.MinValue = WizardViewModel.CurrentFunction.Reference.RangeTree.MinValue = -100000;
                    WizardViewModel.CurrentFunction.Reference.RangeOne.MaxValue = WizardViewModel.CurrentFunction.Reference.RangeTree.MaxValue = 100000;
                    WizardViewModel.CurrentFunction.Reference.RangeOne.ParameterDataFormat = WizardViewModel.CurrentFunction.Reference.RangeTree.ParameterDataFormat = MeasureUnitConversionHelper.ManageDatatypeByMeasureUnit(MeasureUnits.Digit);
                }
            }
            // Runs last and overrides the lower bound set above, so the hysteresis value range
            // ends as 0 to 100000 in every path.
            spinHysteresysValue.MinValue = 0;
        }
        #endregion

        /// <summary>
        /// Resets the mode option through its own Reset method.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FunctionComparatorModeOption.Reset();
        }

        /// <summary>
        /// Fills tooltips and captions with localized labels each time the page is localized; the
        /// controls keep no text of their own.
        /// </summary>
        protected override void OnLocalizePage()
        {
            rbLowerThan.ToolTip                     = UILabels.LowerThan.Localize();
            rbHigherThan.ToolTip                    = UILabels.HigherThan.Localize();
            rbInsideInterval.ToolTip                = UILabels.InsideLimits.Localize();
            rbOutsideInterval.ToolTip               = UILabels.OutsideLimits.Localize();
            lblLower.Content                        = UILabels.InputMinThreshold.Localize();
            lblHigher.Content                       = UILabels.InputMaxthreshold.Localize();
            lblInside.Content                       = UILabels.Threshold1Inputthreshold2.Localize();
            lblOutside.Content                      = UILabels.InputThreshold1InputThreshold2.Localize();
            ynForRollerblinds.YesCaption            = UILabels.IsForRollerblinds.Localize();
            rbEnableHysteresysAsOffset.YesCaption   = UILabels.EnableHysteresisAsValue.Localize();
        }

        /// <summary>
        /// Mode radio-button handler: the first checked button, in this order, sets its flag and
        /// clears the other three, so the model never holds two modes at once.
        /// </summary>
        private void rbOptChecked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; Value reads it directly, as the four buttons are only
            // ever checked or unchecked here.
            if (rbLowerThan.IsChecked.Value)
            {
                FunctionComparatorModeOption.LowerThan = true;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if (rbHigherThan.IsChecked.Value)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = true;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if (rbOutsideInterval.IsChecked.Value)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = true;
                FunctionComparatorModeOption.InsideInterval = false;
            }
            else if (rbInsideInterval.IsChecked.Value)
            {
                FunctionComparatorModeOption.LowerThan = false;
                FunctionComparatorModeOption.HigherThan = false;
                FunctionComparatorModeOption.OutsideInterval = false;
                FunctionComparatorModeOption.InsideInterval = true;
            }
            // Captions, the second-threshold visibility and the ranges depend on the mode, so they
            // are rebuilt after a change, but only while the page is set up and bound.
            if (IsSetupDone)
            {
                InitializeGraphicsStatusDependingTheOtherSteps();
            }
        }
    }
}
