/*
 * Shows the measured temperature of a Dupline temperature regulation function in the row's second
 * label and in its cached temperature-signal sub-rows, and sets the heating and cooling diagnostic
 * rows. After casting the event and looking up the function by FxId, it acts only on part number
 * FN__TemperatureRegulation010. The floor or room reading is chosen by the function's configured
 * temperature options and converted to Fahrenheit when the installation document uses that unit.
 */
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
    public class DuplineTemperatureRegulationFunction : LiveData
    {
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionDuplineTemperatureRegulation liveDataOptionLegacyFunctionDuplineTemperatureRegulation = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionDuplineTemperatureRegulation;

            if (liveDataOptionLegacyFunctionDuplineTemperatureRegulation == null)
            {
                return;
            }

            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;

            if (function == null)
            {
                return;
            }

            // FnTemperatureRegulation010 gives access to the configured temperature options and to
            // the temperature signals used below.
            FnTemperatureRegulation010 fnTemperatureRegulation010 = new FnTemperatureRegulation010(function);

            if (function.PartNumber == "FN__TemperatureRegulation010")
            {
                // The second label is made visible for this part number even when no reading
                // matches. In that case it shows 0 with the unit symbol and no caption.
                rowToUpdate.AdditionalLabel2Visibility = Visibility.Visible;
                double temperature = 0;
                string label = string.Empty;

                // Options are checked in the order floor, room, then room-and-floor, and each
                // branch also needs its reading to be present. The room-and-floor option shows the
                // room reading under its own caption.
                if (fnTemperatureRegulation010.TemperatureOptions.IsFloorTemperature.CurrentValue && liveDataOptionLegacyFunctionDuplineTemperatureRegulation.FloorTemperature.HasValue)
                {
                    temperature = liveDataOptionLegacyFunctionDuplineTemperatureRegulation.FloorTemperature.Value;
                    label = ModelLabels.FloorTemperature.Localize() + ": ";
                }
                else if (fnTemperatureRegulation010.TemperatureOptions.IsRoomTemperature.CurrentValue && liveDataOptionLegacyFunctionDuplineTemperatureRegulation.RoomTemperature.HasValue)
                {
                    temperature = liveDataOptionLegacyFunctionDuplineTemperatureRegulation.RoomTemperature.Value;
                    label = ModelLabels.RoomTemperature.Localize() + ": ";
                }
                else if (fnTemperatureRegulation010.TemperatureOptions.IsRoomAndFloorTemperature.CurrentValue && liveDataOptionLegacyFunctionDuplineTemperatureRegulation.RoomTemperature.HasValue)
                {
                    temperature = liveDataOptionLegacyFunctionDuplineTemperatureRegulation.RoomTemperature.Value;
                    label = ModelLabels.RoomAndFloorTemperature.Localize() + ": ";
                }
                // Readings are taken as Celsius and converted only for display.
                if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.TEMP_FAHRENHEIT)
                {
                    temperature = MeasureUnitConversionHelper.CelsiusToFahrenheit(temperature);
                }
                // The "0." format drops the decimals with rounding: 21.5 °C becomes 70.7 °F and is
                // shown as "71" plus the Fahrenheit symbol. The string keeps value and symbol
                // together so the sub-rows below can reuse it.
                string measureUnit = temperature.ToString("0.") + (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.TEMP_FAHRENHEIT ? MeasureUnits.TEMP_FAHRENHEIT.LocalizeSymbol() : MeasureUnits.TEMP_CELSIUS.LocalizeSymbol());
                rowToUpdate.AdditionalLabel2Content = label + measureUnit;

                // Each consumed temperature signal that has a cached sub-row of the
                // consumed-signal type gets the same value-and-symbol text as value and tooltip.
                // Other signals are skipped.
                foreach (
                        ConsumedSignal.ConsumedSignalObject consumedSignal in
                                fnTemperatureRegulation010.TemperatureSignals.ConsumedSignals())
                {
                    string key = DictionaryKeyBuilder.GetKey(consumedSignal, function);
                    if (_rowCache.ContainsKey(key))
                    {
                        SubRowFunctionConsumedSignalViewModel consumedSignalViewModel =
                                _rowCache[key] as
                                        SubRowFunctionConsumedSignalViewModel;

                        if (consumedSignalViewModel != null)
                        {
                            consumedSignalViewModel.LiveValueTooltip = consumedSignalViewModel.LiveValue = measureUnit;
                        }
                    }
                }
                // The heating and cooling rows show Enabled for any status above 0, and Disabled
                // for 0 or below.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Heating, liveDataOptionLegacyFunctionDuplineTemperatureRegulation.LiveObjectUid, liveDataOptionLegacyFunctionDuplineTemperatureRegulation.HeatingStatus > 0 ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Cooling, liveDataOptionLegacyFunctionDuplineTemperatureRegulation.LiveObjectUid, liveDataOptionLegacyFunctionDuplineTemperatureRegulation.CoolingStatus > 0 ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());


            }
        }

    }
}
