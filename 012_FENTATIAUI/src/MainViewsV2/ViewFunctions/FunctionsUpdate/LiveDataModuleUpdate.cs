/*
 * Handles live-data events for legacy modules. When an event says the module is absent, each
 * consumed-signal sub-row in the row cache that belongs to a signal the module provides gets "---"
 * as its value and tooltip. The only signals left alone are those in the presence-diagnostic work
 * mode. Other event types, and events for a present module, change no row.
 */
#region

using System.Linq;
using OldKeys = FENTATIA.Localization.OldKeys;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using DictionaryKeyBuilder = FENTATIA.UI.MainViewsV2.ViewFunctions.DictionaryKeyBuilder;

#endregion

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate
{
    public class LiveDataModuleUpdate : IPredefinedFunctionLiveDataManagement
    {
        private const string SIGNAL_STATUS_NOT_VALID = "---";
        private readonly string DISCONNECTED = OldKeys.UILabels.Disconnected.Localize();

        public void Manage(UcFunctionViewModel functionViewModel,
            ILiveDataOptionBase liveDataBaseEvent,
            System.Collections.Generic.Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            // Every live-data event can be passed here, so events of any other type return without
            // touching the cache.
            if (!(liveDataBaseEvent is LiveDataOptionLegacyModule liveData))
                return;

            if (!liveData.IsModulePresent)
            {
                // The uid falls back to its type's default when the event carries none. When the
                // installation entry is not a module, no row is changed.
                if (CurrInstallation[liveData.LiveObjectUid.GetValueOrDefault()] is IModule module)
                    foreach (var module1 in module.ProvidedSignals)
                    foreach (var signal in module1.Value)
                        if (signal.CurrentWorkMode != SignalModalities.In_Real_Digital_Diagnostic_Presence)
                        {
                            var stringKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(signal.UId);

                            // Keys are matched by substring, so every cache key that contains the
                            // signal's key is taken. The matches are copied into a list before any
                            // row is written.
                            foreach (var rowFunction in
                                rowCache.Where(p => p.Key.Contains(stringKey)).ToList())
                                if (rowFunction.Value is SubRowFunctionConsumedSignalViewModel)
                                {
                                    var subRow = rowFunction.Value as SubRowFunctionConsumedSignalViewModel;

                                    // The value and the tooltip get the same marker.
                                    if (subRow != null)
                                        subRow.LiveValueTooltip = subRow.LiveValue = SIGNAL_STATUS_NOT_VALID;
                                }
                        }
            }
        }

        #region properties

        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
