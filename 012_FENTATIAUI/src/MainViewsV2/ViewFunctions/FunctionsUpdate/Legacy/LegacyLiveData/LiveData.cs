using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Base of the legacy function updaters: finds the row of the function the event names and
    /// lets the updater set its icons and its state rows on the UI thread.
    /// </summary>
    public abstract class LiveData : PredefinedFunctionLiveDataManagement
    {
        protected LiveDataOptionLegacyFunction _liveDataOptionLegacyEvent;
        protected Dictionary<string, RowFunctionBaseViewModel> _rowCache;

        public override void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            _liveDataOptionLegacyEvent = liveDataBaseEvent as LiveDataOptionLegacyFunction;
            _rowCache = rowCache;
            if (_liveDataOptionLegacyEvent?.LiveObjectUid == null) return;
            var function = CurrInstallation[_liveDataOptionLegacyEvent.LiveObjectUid.Value] as IFunction;
            if (function == null) return;
            if (!rowCache.TryGetValue(DictionaryKeyBuilder.GetKey(function), out var row) || !(row is RowFunctionViewModel rowToUpdate)) return;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                UpdateIcons(rowToUpdate, _liveDataOptionLegacyEvent);
                UpdateAdditionalState(rowToUpdate, _liveDataOptionLegacyEvent);
            }, DispatcherPriority.Normal);
        }

        protected virtual void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        protected virtual void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        /// <summary>
        /// Writes the value into the function's state rows of the given family.
        /// </summary>
        protected void UpdateStateRowByDiagnosticFamily(RowFunctionViewModel rowToUpdate, DiagnosticFamily family, int? liveObjectUid, string value)
        {
            if (liveObjectUid.HasValue && liveObjectUid.Value != rowToUpdate.FxId) return;
            foreach (var state in StateRows(rowToUpdate).Where(s => s.SystemName == family))
            {
                state.LiveValueTooltip = state.LiveValue = value;
            }
        }

        /// <summary>
        /// Writes the value into the function's state rows of the given signal.
        /// </summary>
        protected void UpdateStateRowBySignalId(RowFunctionViewModel rowToUpdate, int signalId, string value)
        {
            foreach (var state in StateRows(rowToUpdate).Where(s => s.SignalId == signalId))
            {
                state.LiveValueTooltip = state.LiveValue = value;
            }
        }

        private static IEnumerable<SubRowFunctionStateBaseViewModel> StateRows(RowFunctionViewModel rowToUpdate)
        {
            return rowToUpdate.FunctionStates.Cast<SubRowFunctionStateBaseViewModel>().Concat(rowToUpdate.AdditionalStates);
        }
    }
}
