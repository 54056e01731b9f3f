/*
 * Updates a constant light function row from its live data. This covers the override, automation,
 * presence and master-setup icons, an energy-save level icon, a lux and dimmer label, the
 * diagnostic state rows, and the live value of each output consumed-signal sub-row. Both overrides
 * cast the event to the constant light type and look up the function by the row's FxId, returning
 * without changes if either is missing. The function is wrapped as FnLight005 so that its
 * energy-save timeout and outputs can be read. Output sub-rows are found in the inherited
 * _rowCache using keys from DictionaryKeyBuilder.
 */
using Collections = System.Collections;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Helpers;
using System.Windows;
using FENTATIA.Model.Installation;
using System;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class ConstantLightFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionConstantLight constantLightLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionConstantLight;
            if (constantLightLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // Get the function we are updating
            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (function == null)
            {
                return;
            }

            // Wrap the base function with the predefined function to easily access refs and properties.
            FnLight005 constantLight = new FnLight005(function);

            // Override icons follow their flags, and the two automation icons are set as opposites
            // so that exactly one shows.
            rowToUpdate.OverrideOnActiveVisibility = constantLightLiveDataOptionLegacyEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = constantLightLiveDataOptionLegacyEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = constantLightLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = constantLightLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;

            // A missing PIR value counts as false. The PIR-on icon shows if movement or presence
            // is true, and the PIR-off icon shows in exactly the other case.
            rowToUpdate.PirOnVisibility = constantLightLiveDataOptionLegacyEvent.PirMovement.GetValueOrDefault() || constantLightLiveDataOptionLegacyEvent.PirPresence.GetValueOrDefault()
                  ? Visibility.Visible
                  : Visibility.Collapsed;
            rowToUpdate.PirOffVisibility = !constantLightLiveDataOptionLegacyEvent.PirMovement.GetValueOrDefault() && !constantLightLiveDataOptionLegacyEvent.PirPresence.GetValueOrDefault()
                  ? Visibility.Visible
                  : Visibility.Collapsed;
            rowToUpdate.PlayMasterVisibility = constantLightLiveDataOptionLegacyEvent.SetupMasterEnabled ? Visibility.Visible : Visibility.Collapsed;
            // All six energy-save icons are hidden first so that only the one picked below ends up
            // visible; EnergySaveOffVisibility stays hidden here.
            rowToUpdate.EnergySaveOffVisibility
                = rowToUpdate.EnergySave100Visibility
                = rowToUpdate.EnergySave080Visibility
                = rowToUpdate.EnergySave060Visibility
                = rowToUpdate.EnergySave040Visibility
                = rowToUpdate.EnergySave020Visibility
                = rowToUpdate.EnergySave000Visibility
                = Visibility.Hidden;

            // The live energy-save timer is taken as a share of the configured timeout and scaled
            // to a percentage; a missing timer counts as zero.
            var energySaveMax = constantLight.EnergySaveTimeoutWithEvents.DelayTimeSpan.CurrentValue;
            var energySaveCurrent = constantLightLiveDataOptionLegacyEvent.EnergySaveTimer.GetValueOrDefault();
            var percentage = (energySaveCurrent / energySaveMax) * 100;
            // Bands are checked from the top, and each lower bound is exclusive. A timer equal to
            // the timeout gives 100 and the 100 icon, exactly 90 falls to the 80 icon, and 20 or
            // less, including a missing timer, shows the 0 icon.
            if (percentage > 90)
            {
                rowToUpdate.EnergySave100Visibility = Visibility.Visible;
            }
            else if (percentage > 80)
            {
                rowToUpdate.EnergySave080Visibility = Visibility.Visible;
            }
            else if (percentage > 60)
            {
                rowToUpdate.EnergySave060Visibility = Visibility.Visible;
            }
            else if (percentage > 40)
            {
                rowToUpdate.EnergySave040Visibility = Visibility.Visible;
            }
            else if (percentage > 20)
            {
                rowToUpdate.EnergySave020Visibility = Visibility.Visible;
            }
            else
            {
                rowToUpdate.EnergySave000Visibility = Visibility.Visible;
            }
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionConstantLight constantLightLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionConstantLight;
            if (constantLightLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // Get the function we are updating
            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (function == null)
            {
                return;
            }

            // Wrap the base function with the predefined function to easily access refs and properties.
            FnLight005 constantLight = new FnLight005(function);
            // Label 1 is always shown for a constant light and carries the lux and dimmer summary.
            rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;

            // The lux value is formatted with no decimals (for example, 412.6 becomes 413), then
            // followed by the localized lux unit and the dimmer percentage in parentheses.
            string consumedSignalInformation = constantLightLiveDataOptionLegacyEvent.LuxValue.ToString("0") + " " + MeasureUnits.lx.Localize() + " (" + ModelLabels.Dimmer.Localize() + " " + constantLightLiveDataOptionLegacyEvent.DimmerPercentage.ToString() + "%)";
            if (!string.IsNullOrEmpty(consumedSignalInformation))
            {
                rowToUpdate.AdditionalLabel1Content = consumedSignalInformation;
            }
            // As in the other legacy functions, a true flag selects the localized disabled label
            // and false the enabled label.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.UserMenu, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, constantLightLiveDataOptionLegacyEvent.IsAutomationDisabled ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOff, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, constantLightLiveDataOptionLegacyEvent.IsOverrideOff ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOn, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, constantLightLiveDataOptionLegacyEvent.IsOverrideOn ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            // The dimmer percentage is rounded to the number of decimals the helper returns for
            // the lux unit and is shown with the lux unit; the zone values below fall back to
            // their default when missing.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimmerPercentage, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, Math.Round(constantLightLiveDataOptionLegacyEvent.DimmerPercentage, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.lx)) + MeasureUnits.lx.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimmerPercentageZone1, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, constantLightLiveDataOptionLegacyEvent.DimmerPercentageZone1.GetValueOrDefault() + MeasureUnits.lx.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DimmerPercentageZone2, constantLightLiveDataOptionLegacyEvent.LiveObjectUid, constantLightLiveDataOptionLegacyEvent.DimmerPercentageZone2.GetValueOrDefault() + MeasureUnits.lx.Localize());

            // An output consumed signal is skipped if it has no entry in the row cache, or if its
            // cached row is not a consumed-signal sub-row.
            foreach (ConsumedSignalObject signalObject in constantLight.Outputs.ConsumedSignals())
            {
                string consumedSignalId = DictionaryKeyBuilder.GetKey(signalObject, function);
                if (_rowCache.ContainsKey(consumedSignalId))
                {
                    SubRowFunctionConsumedSignalViewModel consumedSignalRow = _rowCache[consumedSignalId] as SubRowFunctionConsumedSignalViewModel;
                    if (consumedSignalRow is null) continue;
                    // Each matching sub-row gets the same text as both its value and its tooltip.
                    // That text is computed from the function's state label and the live object
                    // state held in the inherited _liveDataOptionLegacyEvent field.
                    consumedSignalRow.LiveValueTooltip = consumedSignalRow.LiveValue = ManageMainFunctionState.GetFunctionState(function.StateLabel, _liveDataOptionLegacyEvent.LiveObjectState, function);
                }
            }
        }
    }
}
