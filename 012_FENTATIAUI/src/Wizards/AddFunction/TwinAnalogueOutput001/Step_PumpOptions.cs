/*
 * Drives a wizard page for the pump options of a twin analogue output: the work-hour limit and its
 * unit, the external min/max range, the error state and the measure unit. OnBeforeShow loads the
 * option object into the controls and sets the spin limits. While the page is open, the two
 * SelectionChanged handlers keep the limits and flags in step. OnBeforeHide writes the chosen
 * unit, the limit and the spin values back. Range bounds come from the first consumed analogue
 * output signal when there is one, and the unit combo and range spins are then locked; otherwise
 * the bounds come from the selected measure unit through MeasureUnitConversionHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.Windows.Markup;
using System.ComponentModel;

namespace FENTATIA.UI.Wizards.AddFunction.TwinAnalogueOutput001
{
    public partial class Step_PumpOptions : WizardStepPage
    {
        /// <summary>
        /// Work-hour units the page knows; only Minute and Hour100 are put in _dicWorkHourSetting,
        /// so Hour60 is never offered in the combo.
        /// </summary>
        public enum WorkHourSetting
        {
            Minute = 0,
            Hour60 = 1,
            Hour100 = 2
        }

        /// <summary>
        /// Items source for cmbWorkHourSetting, mapping each offered setting to its localized
        /// label; the combo selects by Key and displays Value.
        /// </summary>
        public Dictionary<WorkHourSetting, string> _dicWorkHourSetting = new Dictionary<WorkHourSetting, string>();

        /// <summary>
        /// Typed view of the wizard's shared view model; the explicit cast throws
        /// InvalidCastException if the wizard was built with another view model type.
        /// </summary>
        private FnViewModel WizardViewModel { get => (FnViewModel)IWizardViewModel; }
        private FunctionItemTwinAnDigOutputOption FITwinAnDigOutputOptions { get; set; }
        /// <summary>
        /// Re-entrancy flag for cmbMeasureUnitType_SelectionChanged, set while the chosen unit is
        /// written to the option object.
        /// </summary>
        private bool _isUpdating;

        /// <summary>
        /// Keeps the option object it is given and registers it with AddFunctionItem; this same
        /// object is read in OnBeforeShow and written in OnBeforeHide.
        /// </summary>
        public Step_PumpOptions(FunctionItemTwinAnDigOutputOption fiTwinAnDigOutputOptions, Localization.Keys.BaseKey header)
        {
            InitializeComponent();

            UIStepName = header;

            _dicWorkHourSetting.Add(WorkHourSetting.Minute, Model.Common.ModelLabels.Minute.Localize());
            _dicWorkHourSetting.Add(WorkHourSetting.Hour100, Model.Common.ModelLabels.Hour100.Localize());

            FITwinAnDigOutputOptions = fiTwinAnDigOutputOptions;

            AddFunctionItem(FITwinAnDigOutputOptions);
        }

        protected override void OnLocalizePage()
        {
            lblWorkHourSettings.Content = UI.Common.UILabels.WorkHourSettings.Localize();
            lblMeasureUnitType.Content = UI.Common.UILabels.UnitOfMeasure.Localize();
        }

        public override void OnBeforeAdvancedHide()
        {
            FITwinAnDigOutputOptions.Reset();
        }

        protected override void OnBeforeShow()
        {
            // Spin upper bounds per unit: 50,000,000 when the limit is in minutes and 1,000,000 in
            // hours. The same numbers appear in OnBeforeHide and
            // cmbWorkHourSetting_SelectionChanged, so they must change together.
            int int_max1 = 50000000;
            int int_max2 = 1000000;
            // Only the Minute flag decides the label suffix and the bound; any other flag state is
            // shown as hours.
            if (FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue)
            {
                lblWorkHourLimit.Content = UI.Common.UILabels.WorkHoursLimit.Localize() + " (min)";
                spinWorkHourLimit.Value = (decimal)FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue;
                spinWorkHourLimit.MinValue = 0;
                spinWorkHourLimit.MaxValue = int_max1;
            }
            else
            {
                lblWorkHourLimit.Content = UI.Common.UILabels.WorkHoursLimit.Localize() + " (h)";
                spinWorkHourLimit.Value = (decimal)FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue;
                spinWorkHourLimit.MinValue = 0;
                spinWorkHourLimit.MaxValue = int_max2;
            }

            // Bindings in the grid resolve against the option object and the header against the
            // wizard view model; OnBeforeHide clears both.
            fentatiaHeader.DataContext = IWizardViewModel;
            grdContent.DataContext = FITwinAnDigOutputOptions;

            // Items are KeyValuePair entries of the dictionary, so selection works through the
            // enum key and the display through the label.
            cmbWorkHourSetting.SelectedValuePath = "Key";
            cmbWorkHourSetting.DisplayMemberPath = "Value";
            cmbWorkHourSetting.ItemsSource = _dicWorkHourSetting;

            // If neither Minute nor Hour100 is set, no item is selected, and OnBeforeHide then
            // leaves the unit flags as they are.
            if (FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue)
            {
                cmbWorkHourSetting.SelectedValue = WorkHourSetting.Minute;
            }
            else if (FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue)
            {
                cmbWorkHourSetting.SelectedValue = WorkHourSetting.Hour100;
            }

            // Once the analogue output consumes a signal, the unit and range follow that signal,
            // so these editors are disabled.
            if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignalsCount() > 0)
            {
                lblMeasureUnitType.IsEnabled = spinExternalMinRange.IsEnabled = cmbMeasureUnitType.IsEnabled = spinExternalMaxRange.IsEnabled = false;
            }
            else
            {
                lblMeasureUnitType.IsEnabled = spinExternalMinRange.IsEnabled = cmbMeasureUnitType.IsEnabled = spinExternalMaxRange.IsEnabled = true;
            }
            // Fills the unit combo, then recomputes the range bounds for the consumed signal or
            // the chosen unit.
            UpdateMeasureUnits();
            UpdateFxMeasureUnit();
        }

        protected override void OnBeforeHide()
        {

            // Commits the work-hour unit. Exactly one of the three flags ends up true, and the
            // limit's maximum, measure unit and both name fields follow the choice. With no
            // selection, none of this runs.
            if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Minute)
            {
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 50000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = MeasureUnits.Minute;
                FITwinAnDigOutputOptions.WorkHourLimit.DisplayName = FITwinAnDigOutputOptions.WorkHourLimit.Name = UI.Common.UILabels.WorkHoursLimit.Localize() + " (min)";
            }
            else if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                // Hour100 mode: maximum 1,000,000 and unit MeasureUnits.Hour100, labelled in
                // hours.
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour60.CurrentValue = false;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;
                FITwinAnDigOutputOptions.WorkHourLimit.MaxValue = 1000000;
                FITwinAnDigOutputOptions.WorkHourLimit.MeasureUnit = MeasureUnits.Hour100;
                FITwinAnDigOutputOptions.WorkHourLimit.DisplayName = FITwinAnDigOutputOptions.WorkHourLimit.Name = UI.Common.UILabels.WorkHoursLimit.Localize() + " (h)";
            }
            // Spin values are decimal and the model holds doubles; the limit is copied whichever
            // branch ran, including when nothing was selected.
            FITwinAnDigOutputOptions.WorkHourLimit.CurrentValue = (double)spinWorkHourLimit.Value;

            FITwinAnDigOutputOptions.ExternalMinRange.CurrentValue = (double)spinExternalMinRange.Value;
            FITwinAnDigOutputOptions.ExternalMaxRange.CurrentValue = (double)spinExternalMaxRange.Value;
            FITwinAnDigOutputOptions.ErrorState.CurrentValue = (double)spinErrorState.Value;

            // Cleared here and rebuilt in OnBeforeShow on the next visit; the selection handler
            // ignores the null selection that clearing the items source may produce.
            fentatiaHeader.DataContext = null;
            grdContent.DataContext = null;
            cmbWorkHourSetting.ItemsSource = null;
        }

        /// <summary>
        /// Reacts to a unit change while the page is open by switching the label and the spin
        /// maximum. A value above the new maximum is clamped, not converted: a limit of 2,000,000
        /// becomes 1,000,000 when switching to hours.
        /// </summary>
        private void cmbWorkHourSetting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int int_max1 = 50000000;
            int int_max2 = 1000000;
            if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Minute)
            {
                lblWorkHourLimit.Content = UI.Common.UILabels.WorkHoursLimit.Localize() + " (min)";
                if (spinWorkHourLimit.Value > 50000000)
                {
                    spinWorkHourLimit.Value = 50000000;
                }
                spinWorkHourLimit.MaxValue = int_max1;
                // Only the chosen flag is set here; OnBeforeHide clears the other flags when the
                // page closes.
                FITwinAnDigOutputOptions.WorkHourSettingMinute.CurrentValue = true;
            }
            else if (cmbWorkHourSetting.SelectedValue != null && (WorkHourSetting)cmbWorkHourSetting.SelectedValue == WorkHourSetting.Hour100)
            {
                lblWorkHourLimit.Content = UI.Common.UILabels.WorkHoursLimit.Localize() + " (h)";
                if (spinWorkHourLimit.Value > 1000000)
                {
                    spinWorkHourLimit.Value = 1000000;
                }
                spinWorkHourLimit.MaxValue = int_max2;
                FITwinAnDigOutputOptions.WorkHourSettingHour100.CurrentValue = true;
            }
        }

        /// <summary>
        /// Builds the unit combo from every MeasureUnits value except None, each paired with its
        /// localized text, then chooses the selection and refreshes the bounds.
        /// </summary>
        private void UpdateMeasureUnits()
        {
            Dictionary<MeasureUnits, string> dicMeasureUnits = Enum.GetValues(typeof(MeasureUnits))
                .Cast<MeasureUnits>()
                .Where(elemento => !(elemento == MeasureUnits.None))
                .ToDictionary(elemento => elemento, elemento => elemento.Localize());

            cmbMeasureUnitType.SelectedValuePath = "Key";
            cmbMeasureUnitType.DisplayMemberPath = "Value";
            cmbMeasureUnitType.ItemsSource = dicMeasureUnits;

            // When a signal is consumed, the first one decides. Real analogue and voltage modes
            // take that signal's unit at index 0, and any other mode shows Numeric. Without a
            // consumed signal, the option object's stored unit is shown.
            if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignalsCount() > 0)
            {
                if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue ||
                   WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue_Volt)
                {
                    cmbMeasureUnitType.SelectedValue = WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetMeasureUnit(0);
                }
                else
                {
                    cmbMeasureUnitType.SelectedValue = MeasureUnits.Numeric;
                }
            }
            else if (FITwinAnDigOutputOptions != null)
            {
                cmbMeasureUnitType.SelectedValue = FITwinAnDigOutputOptions.MeasureUnitType;
            }
            // Recomputes the range bounds for whichever source chose the unit.
            UpdateFxMeasureUnit();
        }

        /// <summary>
        /// Derives one [min, max] pair and applies it to ExternalMinRange, ExternalMaxRange and
        /// ErrorState, clamping each current value into it. It then copies the bounds and values
        /// onto the three spin editors. Nothing happens while no option object is set.
        /// </summary>
        private void UpdateFxMeasureUnit()
        {
            if (FITwinAnDigOutputOptions != null)
            {
                if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignalsCount() > 0)
                {
                    // For Out_Real_Analogue, the default 0..10 stays for any bound the user left
                    // unset. For example, Max_value_by_User = 20 with no minimum gives 0..20.
                    double doub_maxValue = 10.0;
                    double doub_minValue = 0.0;

                    if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue)
                    {
                        if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User != null)
                        {
                            doub_maxValue = WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_value_by_User.Value;
                        }
                        if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User != null)
                        {
                            doub_minValue = WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_value_by_User.Value;
                        }
                    }
                    else if (WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].CurrentWorkmode() == SignalModalities.Out_Real_Analogue_Volt)
                    {
                        doub_maxValue = WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Max_Value;
                        doub_minValue = WizardViewModel.CurrentFunction.OutputsAnalogue.ConsumedSignals()[0].GetConsumedSignalsAnalogueInfo().Min_Value;
                    }
                    else
                    {
                        doub_maxValue = 100;
                        doub_minValue = 0;
                    }

                    // Each current value is clamped into [min, max]; for example, an ErrorState of
                    // 150 with 0..100 becomes 100.
                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue = doub_minValue; }

                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue = doub_minValue; }

                    if (WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue = doub_minValue; }

                    // The bounds are stored on the model so that the spin limits below can be read
                    // back from it.
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MaxValue = doub_maxValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MaxValue = doub_maxValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MaxValue = doub_maxValue;

                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MinValue = doub_minValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MinValue = doub_minValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MinValue = doub_minValue;

                    // With a consumed signal, the external range is then reset to the full span,
                    // so of the clamps above only the ErrorState one is kept.
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue = doub_minValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue = doub_maxValue;
                }
                else
                {
                    // Without a consumed signal, the bounds come from the selected measure unit,
                    // and the clamped values are kept.
                    double doub_maxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(FITwinAnDigOutputOptions.MeasureUnitType);
                    double doub_minValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(FITwinAnDigOutputOptions.MeasureUnitType);

                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue = doub_minValue; }

                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue = doub_minValue; }

                    if (WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue > doub_maxValue) { WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue = doub_maxValue; }
                    if (WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue < doub_minValue) { WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue = doub_minValue; }

                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MaxValue = doub_maxValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MaxValue = doub_maxValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MaxValue = doub_maxValue;

                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MinValue = doub_minValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MinValue = doub_minValue;
                    WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MinValue = doub_minValue;
                }

                // The limits are assigned before the values, and each value already lies inside
                // its limits after the clamping above.
                spinExternalMinRange.MinValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MinValue;
                spinExternalMinRange.MaxValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.MaxValue;

                spinExternalMaxRange.MinValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MinValue;
                spinExternalMaxRange.MaxValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.MaxValue;

                spinErrorState.MinValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MinValue;
                spinErrorState.MaxValue = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ErrorState.MaxValue;

                spinExternalMinRange.Value = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMinRange.CurrentValue;
                spinExternalMaxRange.Value = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ExternalMaxRange.CurrentValue;
                spinErrorState.Value = (decimal)WizardViewModel.CurrentFunction.PumpOptions.ErrorState.CurrentValue;
            }
        }

        /// <summary>
        /// Stores the picked unit on the option object, then recomputes the bounds. The bounds are
        /// recomputed even when the selection is null or the write was skipped.
        /// </summary>
        private void cmbMeasureUnitType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbMeasureUnitType.SelectedItem != null && !_isUpdating && FITwinAnDigOutputOptions != null)
            {
                _isUpdating = true;

                var selectedItem = cmbMeasureUnitType.SelectedItem;
                if (FITwinAnDigOutputOptions != null && selectedItem != null)
                {
                    // Items come from dicMeasureUnits in UpdateMeasureUnits, so each selected item
                    // is a KeyValuePair<MeasureUnits, string>.
                    FITwinAnDigOutputOptions.MeasureUnitType = ((KeyValuePair<MeasureUnits, string>)selectedItem).Key;
                }
            }
            _isUpdating = false;
            UpdateFxMeasureUnit();
        }
    }
}
