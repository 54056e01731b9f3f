/*
 * Turns a smoke/water alarm function's live snapshot into updates on its function row. UpdateIcons
 * switches the override, automation-disable and PIR indicator icons and writes the alarm state
 * into the first extra label. UpdateAdditionalState sends localized Enabled/Disabled texts to
 * diagnostic state rows. Each method first type-tests the incoming event and returns without
 * touching the row for any other event type. Neither method reads what the other writes, so they
 * can run in either order.
 */
using System.Windows;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Represents smoke water alarm to manage live data.
    /// </summary>
    /// <seealso cref="LiveData" />
    public class SmokeWaterAlarmFunction : LiveData
    {
        /// <summary>
        /// Method to update the rows' icons based on received function information.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // The pattern test both filters and casts. A null event also fails the test, so the
            // row stays as it was.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionSmokeWaterAlarm functionInformation))
            {
                return;
            }

            // The override icons have no partner icon; each flag simply shows or collapses its own
            // icon.
            rowToUpdate.OverrideOnActiveVisibility = functionInformation.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = functionInformation.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = functionInformation.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            // The disable and PIR icons come in on/off pairs set to opposite values from one flag,
            // so exactly one icon of each pair is visible after every update.
            rowToUpdate.DisableOffVisibility = functionInformation.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
            rowToUpdate.PirOnVisibility = functionInformation.IsPirActive ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.PirOffVisibility = functionInformation.IsPirActive ? Visibility.Collapsed : Visibility.Visible;

            // When the snapshot carries no alarm state, label 1 is not touched and keeps whatever
            // content and visibility it had before.
            if (functionInformation.FunctionAlarmState.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                // Only Alarm, High and Warning have a case. Any other state makes the label
                // visible but leaves its earlier text in place.
                switch (functionInformation.FunctionAlarmState.Value)
                {
                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.Alarm:
                        rowToUpdate.AdditionalLabel1Content = ModelLabels.Alarm.Localize();
                        break;

                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.High:
                        rowToUpdate.AdditionalLabel1Content = ModelLabels.High.Localize();
                        break;

                    case LiveSignalInfo_SmokeAlarmFunction.AlarmState.Warning:
                        rowToUpdate.AdditionalLabel1Content = ModelLabels.Warning.Localize();
                        break;
                }
            }
        }

        /// <summary>
        /// Method to update additional state information for example delayontimer and delayofftimer.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionSmokeWaterAlarm functionInformation))
            {
                return;
            }

            // Each call pairs one diagnostic family with the function's LiveObjectUid and a
            // localized Enabled or Disabled text chosen from a single flag of the snapshot. These
            // three rows are sent on every call that passes the type test.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnSmokeAlarmFunction, functionInformation.LiveObjectUid, functionInformation.IsAutomationDisabled ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnSmokeAlarmOverrideOff, functionInformation.LiveObjectUid, functionInformation.IsOverrideOff ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnSmokeAlarmOverrideOn, functionInformation.LiveObjectUid, functionInformation.IsOverrideOn ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
        }
    }
}
