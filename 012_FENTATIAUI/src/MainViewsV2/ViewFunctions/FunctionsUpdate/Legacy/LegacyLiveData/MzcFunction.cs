/*
 * Copies an MZC function's car counts from its live-data event into the matching diagnostic rows.
 * Icons are not changed.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using System.Globalization;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class MzcFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionMzc liveDatalegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionMzc;
            if (liveDatalegacyEvent == null) return;

            // Each count is written only when present, so a missing value leaves that diagnostic
            // row's earlier text in place.
            if (liveDatalegacyEvent.CarsInTransit.HasValue)
            {
                // Invariant culture keeps the number format the same whatever the user's regional
                // settings.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.MzcFunctionCarInTransit, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.CarsInTransit.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (liveDatalegacyEvent.OverTotalAvailable.HasValue)
            {
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.MzcFunctionOverTotalAvailable, liveDataOptionLegacyEvent.LiveObjectUid, liveDatalegacyEvent.OverTotalAvailable.Value.ToString(CultureInfo.InvariantCulture));
            }

        }
    }
}
