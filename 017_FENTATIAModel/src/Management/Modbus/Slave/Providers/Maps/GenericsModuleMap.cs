using FENTATIA.Model.Management.Common.ModBus;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps
{
    /// <summary>
    /// Represent a generic module template usable for the modbus slave map generation: the derived
    /// map adds one register per signal at the offset its layout gives.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class GenericsModuleMap<T> : BaseModuleMap where T : Module
    {
        public GenericsModuleMap(T module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
        {
            Module = module;
            ModuleAddressMode = mode;
            KindOfElement = KindOfElement.Module;
            // Keyed by module UId, with the current revision as the secondary id in invariant
            // culture.
            InstallationMappedElement = new ElementQualifier(
                module.UId,
                module.Revision.Current.ToString(CultureInfo.InvariantCulture));
        }

        public T Module { get; }

        /// <summary>
        /// A register at <paramref name="offset"/> of the map, holding <paramref name="numOfWords"/>
        /// words of the signal.
        /// </summary>
        protected ModbusRegister GetItem(int offset, ModuleSignal moduleSignal,
            ModbusRegisters register = ModbusRegisters.Input,
            ModbusFunctionCode functionCode = ModbusFunctionCode.ReadInputRegister,
            int numOfWords = 1)
        {
            var content = new ContentData
            {
                MappedInstallationUid = moduleSignal.UId,
                NumOfWords = numOfWords,
                Name = moduleSignal.Name,
                FunctionCode = functionCode,
                MeasureUnitInvariant = moduleSignal.MeasureUnit,
                Multiplier = MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(moduleSignal.MeasureUnit),
                SystemName = moduleSignal.CurrentWorkMode.ToString(),
                IsAvailable = moduleSignal.Visibility == Visibilities.Visible
            };
            return new ModbusRegister(offset, content, this, register);
        }
    }
}
