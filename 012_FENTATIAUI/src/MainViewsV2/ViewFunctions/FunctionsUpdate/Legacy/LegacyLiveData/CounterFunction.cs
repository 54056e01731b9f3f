/*
 * Writes counter live data into the row's diagnostic state rows; icons are never changed, because
 * UpdateIcons is empty. Events that are not counter events are ignored.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class CounterFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionCounter liveDataOptionLegacyCounterEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionCounter;
            if (liveDataOptionLegacyCounterEvent == null)
            {
                return;
            }

            // Each row is updated only when its value arrived, so a missing field leaves the
            // previous text in that row.
            if (liveDataOptionLegacyCounterEvent.FeedbackStatus.HasValue)
            {
                // A feedback status above zero selects the localized disabled label; anything else
                // selects the enabled label.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FeedbackStatus, liveDataOptionLegacyCounterEvent.LiveObjectUid, liveDataOptionLegacyCounterEvent.FeedbackStatus > 0 ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            }

            if (liveDataOptionLegacyCounterEvent.OnRollover.HasValue)
            {
                // Because HasValue was checked, GetValueOrDefault reads the actual flag; true
                // selects the disabled label and false the enabled label.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Rollover, liveDataOptionLegacyCounterEvent.LiveObjectUid, liveDataOptionLegacyCounterEvent.OnRollover.GetValueOrDefault() ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            }

            if (liveDataOptionLegacyCounterEvent.OnReset.HasValue)
            {
                // Reset follows the same rule as rollover.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Reset, liveDataOptionLegacyCounterEvent.LiveObjectUid, liveDataOptionLegacyCounterEvent.OnReset.GetValueOrDefault() ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            }
        }
    }
}
