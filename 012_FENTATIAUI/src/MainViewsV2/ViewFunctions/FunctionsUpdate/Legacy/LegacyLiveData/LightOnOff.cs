/*
 * Turns a light function's live-data event into what its row shows. UpdateIcons sets the override,
 * automation and motion-sensor icon visibilities and picks one energy-save gauge icon.
 * UpdateAdditionalState fills the lux, lux-offset and energy-save labels and the Mode, OffState
 * and OnState diagnostic rows. Both return without changes unless the event is a
 * LiveDataOptionLegacyFunctionLight. UpdateIcons also looks up the row's function in the
 * Installation singleton by FxId to read the configured energy-save timeout. Both methods write
 * AdditionalLabel1Content in different formats, so the text left is from whichever ran last.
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
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class LightOnOff : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

            LiveDataOptionLegacyFunctionLight liveDatalegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionLight;
            if (liveDatalegacyEvent == null) return;

            // A row whose FxId does not resolve to an IFunction gets no icon updates at all, not
            // even the override flags.
            IFunction fx = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (fx == null) return;
            var fn = new FnLight002(fx);
            if (fn == null) return;

            rowToUpdate.OverrideOnActiveVisibility = liveDatalegacyEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = liveDatalegacyEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;

            rowToUpdate.DisableOnVisibility = liveDatalegacyEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            // Each On/Off icon pair is set as complements, so exactly one icon of the pair is
            // visible.
            rowToUpdate.DisableOffVisibility = liveDatalegacyEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;

            rowToUpdate.PirOnVisibility = liveDatalegacyEvent.IsPirActive ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.PirOffVisibility = liveDatalegacyEvent.IsPirActive ? Visibility.Collapsed : Visibility.Visible;

            // With no lux value this leaves label 1's visibility and content as they were.
            if (liveDatalegacyEvent.LuxValue.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                // The number of decimals for rounding comes from the helper for the lux unit, then
                // the localized unit is appended.
                rowToUpdate.AdditionalLabel1Content = (ModelLabels.Global_Light.Localize() + ": " + Math.Round(liveDatalegacyEvent.LuxValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.lux)).ToString() + MeasureUnits.lux.Localize());
            }

            // Every gauge icon is cleared first so that only the one chosen below is visible; the
            // Off icon is never turned back on here.
            rowToUpdate.EnergySave000Visibility = rowToUpdate.EnergySave020Visibility = rowToUpdate.EnergySave040Visibility = rowToUpdate.EnergySave060Visibility = rowToUpdate.EnergySave080Visibility = rowToUpdate.EnergySave100Visibility = rowToUpdate.EnergySaveOffVisibility = Visibility.Collapsed;

            // The configured timeout is the denominator. A missing timer value counts as 0 and
            // lands in the lowest bucket.
            int totalEnergySavingTime = fn.EnergySaveTimeout.RangeOne.CurrentValue;
            double currentEnergySavingTime = liveDatalegacyEvent.EnergySaveTimer.GetValueOrDefault();

            // Example: timer 250 of timeout 300 gives 83.3 percent, which shows EnergySave080.
            // With timeout 0 and timer 0 the result is NaN, every comparison fails and
            // EnergySave000 is shown.
            double percentage = (currentEnergySavingTime / totalEnergySavingTime) * 100;

            // The tests are strict and run top-down, so exactly 90 shows the 080 icon and values
            // from 80 up to 90 share it.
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

        /// <summary>
        /// Each label is visible only when its value is present, and its content is emptied when
        /// the value is absent.
        /// </summary>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionLight liveDatalegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionLight;
            if (liveDatalegacyEvent == null) return;

            rowToUpdate.AdditionalLabel1Visibility = liveDatalegacyEvent.LuxValue.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel3Visibility = liveDatalegacyEvent.CurrentLuxOffset.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel4Visibility = liveDatalegacyEvent.EnergySaveTimer.HasValue ? Visibility.Visible : Visibility.Collapsed;

            // This shows the raw lux value with no rounding and no prefix, unlike the icon path.
            rowToUpdate.AdditionalLabel1Content = liveDatalegacyEvent.LuxValue.HasValue ? (liveDatalegacyEvent.LuxValue.Value.ToString() + MeasureUnits.lux.Localize()) : string.Empty;
            rowToUpdate.AdditionalLabel3Content = liveDatalegacyEvent.CurrentLuxOffset.HasValue ? (liveDatalegacyEvent.CurrentLuxOffset.Value.ToString() + MeasureUnits.lux.Localize()) : string.Empty;
            // Seconds are rounded to the decimals the helper gives for the seconds unit.
            rowToUpdate.AdditionalLabel4Content = liveDatalegacyEvent.EnergySaveTimer.HasValue ? (ModelLabels.EnergySave.Localize() + ": " + Math.Round(liveDatalegacyEvent.EnergySaveTimer.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.s)).ToString() + MeasureUnits.s.Localize()) : string.Empty;

            // For all three rows a true flag shows the localized Disabled text and a false flag
            // shows Auto.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Mode, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsAutomationDisabled ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OffState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOff ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OnState, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.IsOverrideOn ? ModelLabels.Disabled.Localize() : ModelLabels.Auto.Localize());
        }
    }
}
