/*
 * Live-data handler for the Dupline dimmer row. UpdateIcons checks the event type, looks up the
 * function and builds an FnLight014, but sets no row property. UpdateAdditionalState acts only for
 * part number FN__LGT014: it sets the DisableEnable diagnostic row and copies the function's state
 * text into each cached consumed-signal sub-row.
 */
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class DuplineDimmerFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionDuplineDimmer liveDataOptionLegacyFunctionLight = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDuplineDimmer;

            if (liveDataOptionLegacyFunctionLight == null)
            {
                return;
            }

            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;

            if (function == null)
            {
                return;
            }

            FnLight014 fnLight014 = new FnLight014(function);

        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {

            // This method casts to LiveDataOptionLegacyFunctionLight, which is a different type
            // from the one UpdateIcons expects. An event of any other type ends the update with no
            // change.
            LiveDataOptionLegacyFunctionLight liveDataOptionLegacyFunctionLight = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionLight;

            if (liveDataOptionLegacyFunctionLight == null)
            {
                return;
            }

            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;

            if (function == null)
            {
                return;
            }

            FnLight014 fnLight014 = new FnLight014(function);

            if (function.PartNumber == "FN__LGT014")
            {
                // Shows Enabled when IsAutomationDisabled is true and Disabled otherwise.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.DisableEnable, liveDataOptionLegacyFunctionLight.LiveObjectUid, liveDataOptionLegacyFunctionLight.IsAutomationDisabled ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());

                // Uses the same matching as the dimmer handler: the key built from signal and
                // function selects a cached sub-row, and missing or differently typed rows are
                // skipped. Value and tooltip get the state text computed from the base field
                // _liveDataOptionLegacyEvent.
                foreach (
                        ConsumedSignal.ConsumedSignalObject consumedSignal in
                                fnLight014.Outputs.ConsumedSignals())
                {
                    string key = DictionaryKeyBuilder.GetKey(consumedSignal, function);
                    if (_rowCache.ContainsKey(key))
                    {
                        SubRowFunctionConsumedSignalViewModel consumedSignalViewModel =
                                _rowCache[key] as
                                        SubRowFunctionConsumedSignalViewModel;

                        if (consumedSignalViewModel != null)
                        {
                            consumedSignalViewModel.LiveValueTooltip = consumedSignalViewModel.LiveValue = ManageMainFunctionState.GetFunctionState(function.StateLabel, _liveDataOptionLegacyEvent.LiveObjectState, function);
                        }
                    }
                }

            }
        }
    }
}
