using FENTATIA.Model.Management.Common.ModBus;
using System.Globalization;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps
{
    /// <summary>
    /// Represent a generic function template usable for the modbus slave map generation: the
    /// derived map places the function's signals, states and options at fixed offsets.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class GenericsFunctionMap<T> : ModbusMap where T : FnBase
    {
        protected GenericsFunctionMap(T function)
        {
            PredefinedFunction = function;
            KindOfElement = KindOfElement.Function;
            InstallationMappedElement = new ElementQualifier(
                function.RawFunction.UId,
                function.RawFunction.Revision.Current.ToString(CultureInfo.InvariantCulture));
        }

        protected T PredefinedFunction { get; }

        /// <summary>
        /// An input register (read only) of the function map, one word unless told otherwise;
        /// defaultValue is the value the register holds while there is no reading (for example
        /// int.MaxValue, outside the range, for a missing sensor).
        /// </summary>
        protected ModbusRegister GetItemIR(int offset, IIdentificable item, int numOfWords = 1, double? minValue = null, double? maxValue = null, double? defaultValue = null, string note = null)
        {
            return GetItem(offset, item, numOfWords, minValue, maxValue, defaultValue, note, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister);
        }

        /// <summary>
        /// A holding register (read/write) of the function map.
        /// </summary>
        protected ModbusRegister GetItemHR(int offset, IIdentificable item, int numOfWords = 1, double? minValue = null, double? maxValue = null, double? defaultValue = null, string note = null)
        {
            return GetItem(offset, item, numOfWords, minValue, maxValue, defaultValue, note, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister);
        }

        private ModbusRegister GetItem(int offset, IIdentificable item, int numOfWords, double? minValue, double? maxValue, double? error, string note,
            ModbusRegisters register, ModbusFunctionCode functionCode)
        {
            // Signals name themselves by work mode, states and options by their parameter name.
            var content = new ContentData
            {
                MappedInstallationUid = item.UId,
                NumOfWords = numOfWords,
                Name = item.Name,
                FunctionCode = functionCode,
                MinValue = minValue,
                MaxValue = maxValue,
                Error = error,
                Note = note,
                SystemName = item is IAdditionalState state ? state.ParameterSystemName : (item as ISignal)?.CurrentWorkMode.ToString(),
                IsAvailable = true
            };
            if (item is IAdditionalState additionalState)
            {
                content.MeasureUnitInvariant = additionalState.MeasureUnit;
            }
            else if (item is ISignal signal)
            {
                content.MeasureUnitInvariant = signal.MeasureUnit;
            }
            content.Multiplier = MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(content.MeasureUnitInvariant);
            return new ModbusRegister(offset, content, this, register);
        }
    }
}
