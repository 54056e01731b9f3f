/*
 * Maps the legacy dimmer event onto a function row. UpdateIcons sets the override, automation, PIR
 * and energy-save icons and a rounded, captioned lux label. UpdateAdditionalState fills four extra
 * labels, three diagnostic rows and the live value of each cached consumed-signal sub-row. Both
 * methods first cast the event to the dimmer type and look the function up in the installation by
 * the row's FxId, and return with no change if either step fails. Both can write AdditionalLabel1,
 * so whichever the caller runs last decides its text.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class DimmerFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

            // Any other event type ends the update here and leaves the row as it was.
            LiveDataOptionLegacyFunctionDimmer liveDataOptionLegacyFunctionDimmer = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDimmer;

            if (liveDataOptionLegacyFunctionDimmer == null)
            {
                return;
            }

            // The installation singleton is indexed by the row's FxId. A missing entry, or one
            // that is not an IFunction, stops the update.
            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;

            if (function == null)
            {
                return;
            }

            // FnLight004 wraps the function so the configured energy-save timeout can be read
            // further down.
            FnLight004 fnLight004 = new FnLight004(function);

            if (fnLight004 == null)
            {
                return;
            }
            // The lux label is only touched when a reading is present; otherwise its previous
            // visibility and text stay. The value is rounded to the number of decimals the helper
            // returns for the LUX unit.
            if (liveDataOptionLegacyFunctionDimmer.LuxValue.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                rowToUpdate.AdditionalLabel1Content = ModelLabels.LuxValue.Localize() + ": " + Math.Round(liveDataOptionLegacyFunctionDimmer.LuxValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.LUX)).ToString() + MeasureUnits.LUX.Localize();
            }
            // Each override flag drives one icon on its own. The automation flag and the PIR flag
            // each drive a pair of icons, of which exactly one is visible.
            rowToUpdate.OverrideOnActiveVisibility = liveDataOptionLegacyFunctionDimmer.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDataOptionLegacyFunctionDimmer.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = liveDataOptionLegacyFunctionDimmer.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = liveDataOptionLegacyFunctionDimmer.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
            rowToUpdate.PirOnVisibility = liveDataOptionLegacyFunctionDimmer.IsPirActive ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.PirOffVisibility = liveDataOptionLegacyFunctionDimmer.IsPirActive ? Visibility.Collapsed : Visibility.Visible;
            // All energy-save icons are collapsed first so that exactly one band icon is made
            // visible below. The Off icon is never made visible by this method.
            rowToUpdate.EnergySave000Visibility = rowToUpdate.EnergySave020Visibility = rowToUpdate.EnergySave040Visibility = rowToUpdate.EnergySave060Visibility = rowToUpdate.EnergySave080Visibility = rowToUpdate.EnergySave100Visibility = rowToUpdate.EnergySaveOffVisibility = Visibility.Collapsed;
            int variableTimeoutValue = fnLight004.EnergySaveTimeoutWithEvents.DelayTimeSpan.CurrentValue;
            // The timer value as a percentage of the configured timeout. A missing timer counts as
            // 0 and falls into the lowest band. Example: a timer of 45 with a timeout of 60 gives
            // 45 / 60 * 100 = 75.
            double energySaveTimerPercentage = ((liveDataOptionLegacyFunctionDimmer.EnergySaveTimer ?? 0) / variableTimeoutValue) * 100;

            // Bands are checked from the top with strict greater-than. 75 fails >90 and >80 and
            // passes >60, so EnergySave060 is shown. A value of exactly 20 shows EnergySave000.
            if (energySaveTimerPercentage > 90)
            {
                rowToUpdate.EnergySave100Visibility = Visibility.Visible;
            }
            else if (energySaveTimerPercentage > 80)
            {
                rowToUpdate.EnergySave080Visibility = Visibility.Visible;
            }
            else if (energySaveTimerPercentage > 60)
            {
                rowToUpdate.EnergySave060Visibility = Visibility.Visible;
            }
            else if (energySaveTimerPercentage > 40)
            {
                rowToUpdate.EnergySave040Visibility = Visibility.Visible;
            }
            else if (energySaveTimerPercentage > 20)
            {
                rowToUpdate.EnergySave020Visibility = Visibility.Visible;
            }
            else
            {
                rowToUpdate.EnergySave000Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Fills the text labels and diagnostic rows after the same cast and lookup checks as
        /// UpdateIcons. Only functions whose part number is FN__LGT004 get any change.
        /// </summary>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

            LiveDataOptionLegacyFunctionDimmer liveDataOptionLegacyFunctionDimmer = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDimmer;

            if (liveDataOptionLegacyFunctionDimmer == null)
            {
                return;
            }

            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;

            if (function == null)
            {
                return;
            }

            FnLight004 fnLight004 = new FnLight004(function);

            if (function.PartNumber == "FN__LGT004")
            {
                // Each of the four labels is visible exactly when its reading is present. When the
                // reading is absent, the label's text is set to empty.
                rowToUpdate.AdditionalLabel1Visibility = liveDataOptionLegacyFunctionDimmer.LuxValue.HasValue ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.AdditionalLabel2Visibility = liveDataOptionLegacyFunctionDimmer.CurrentLuxOffset.HasValue ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.AdditionalLabel3Visibility = liveDataOptionLegacyFunctionDimmer.EnergySaveTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;
                rowToUpdate.AdditionalLabel4Visibility = liveDataOptionLegacyFunctionDimmer.AdjustmentValue.HasValue ? Visibility.Visible : Visibility.Collapsed;

                // Lux and lux offset are shown unrounded with only the unit appended, unlike the
                // rounded, captioned lux text that UpdateIcons sets.
                rowToUpdate.AdditionalLabel1Content = liveDataOptionLegacyFunctionDimmer.LuxValue.HasValue ? liveDataOptionLegacyFunctionDimmer.LuxValue.Value.ToString() + MeasureUnits.LUX.Localize() : string.Empty;
                rowToUpdate.AdditionalLabel2Content = liveDataOptionLegacyFunctionDimmer.CurrentLuxOffset.HasValue ? liveDataOptionLegacyFunctionDimmer.CurrentLuxOffset.Value.ToString() + MeasureUnits.LUX.Localize() : string.Empty;
                // The energy-save timer and adjustment values are both rounded with the decimals
                // for SEC and get the seconds unit appended.
                rowToUpdate.AdditionalLabel3Content = liveDataOptionLegacyFunctionDimmer.EnergySaveTimer.HasValue ? ModelLabels.EnergySaveTimer.Localize() + ": " + Math.Round(liveDataOptionLegacyFunctionDimmer.EnergySaveTimer.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.SEC)).ToString() + MeasureUnits.SEC.Localize() : string.Empty;
                rowToUpdate.AdditionalLabel4Content = liveDataOptionLegacyFunctionDimmer.AdjustmentValue.HasValue ? ModelLabels.Adjustment.Localize() + ": " + Math.Round(liveDataOptionLegacyFunctionDimmer.AdjustmentValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.SEC)).ToString() + MeasureUnits.SEC.Localize() : string.Empty;
                // Each diagnostic row picks Enabled or Disabled from one flag: DisableEnable from
                // IsAutomationDisabled, DimStatus from IsOverrideOff, and DimStatus2 from
                // IsOverrideOn.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DisableEnable, liveDataOptionLegacyFunctionDimmer.LiveObjectUid, liveDataOptionLegacyFunctionDimmer.IsAutomationDisabled ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimStatus, liveDataOptionLegacyFunctionDimmer.LiveObjectUid, liveDataOptionLegacyFunctionDimmer.IsOverrideOff ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimStatus2, liveDataOptionLegacyFunctionDimmer.LiveObjectUid, liveDataOptionLegacyFunctionDimmer.IsOverrideOn ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());

                // Each output signal the function consumes is matched to its cached sub-row by a
                // key built from the signal and the function. A signal is skipped if it has no
                // cached row or its row is another view-model type.
                foreach (
                        ConsumedSignal.ConsumedSignalObject consumedSignal in
                                fnLight004.Outputs.ConsumedSignals())
                {
                    string key = DictionaryKeyBuilder.GetKey(consumedSignal, function);
                    if (_rowCache.ContainsKey(key))
                    {
                        SubRowFunctionConsumedSignalViewModel consumedSignalViewModel =
                                _rowCache[key] as
                                        SubRowFunctionConsumedSignalViewModel;

                        if (consumedSignalViewModel != null)
                        {
                            // Value and tooltip get the same text. It is computed from the
                            // function's state label and the live object state in the base-class
                            // field _liveDataOptionLegacyEvent, not from the method parameter.
                            consumedSignalViewModel.LiveValueTooltip = consumedSignalViewModel.LiveValue = ManageMainFunctionState.GetFunctionState(function.StateLabel, _liveDataOptionLegacyEvent.LiveObjectState, function);
                        }
                    }
                }

            }
        }
    }
}
