/*
 * Exposes two inputs of a wireless sensor and its six diagnostics as input registers at
 * consecutive offsets, each read with the read-input-register function. The template length is 8,
 * and packed addressing is the default. SetupMap runs the inherited setup before it adds the
 * items. The map has only input items, so the layout is the same in every addressing mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi
{
    internal class MapPNSHDWWISENIN1 : GenericsModuleMap<PNSHDWWISENIN1>
    {
        public MapPNSHDWWISENIN1(PNSHDWWISENIN1 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The items take one offset each: the inputs are at 0 and 1, and the diagnostics
            // follow at 2 to 7. This is the same diagnostic order as the single-input sensor map,
            // moved up by one offset for the extra input.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic5BatteryLow, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic6BatteryLevel, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
