/*
 * Shows the entry, exit and entry-exit counters from the legacy DPO event as diagnostic rows of
 * the function row; no icons are changed.
 */
using System.Globalization;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class DpoFunction : LiveData
    {
        /// <summary>
        /// Left empty, so this function type changes no icons on a live update.
        /// </summary>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        /// <summary>
        /// Each counter is written only when present, so a missing one leaves its diagnostic row as
        /// it was. Values use the invariant culture, so no locale-specific digit grouping or
        /// separators appear.
        /// </summary>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // An event of a different type makes the method return without effect.
            LiveDataOptionLegacyFunctionDpoFunction liveDataOptionLegacyFunctionDpoFunction = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDpoFunction;
            if (liveDataOptionLegacyFunctionDpoFunction == null)
            {
                return;
            }
            if (liveDataOptionLegacyFunctionDpoFunction.EntryExitCounter.HasValue)
            {
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.EntryExitValue, liveDataOptionLegacyFunctionDpoFunction.LiveObjectUid, liveDataOptionLegacyFunctionDpoFunction.EntryExitCounter.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (liveDataOptionLegacyFunctionDpoFunction.EntryCounter.HasValue)
            {
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.EntryValue, liveDataOptionLegacyFunctionDpoFunction.LiveObjectUid, liveDataOptionLegacyFunctionDpoFunction.EntryCounter.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (liveDataOptionLegacyFunctionDpoFunction.ExitCounter.HasValue)
            {
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.ExitValue, liveDataOptionLegacyFunctionDpoFunction.LiveObjectUid, liveDataOptionLegacyFunctionDpoFunction.ExitCounter.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
