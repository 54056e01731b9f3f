/*
 * Exposes a wireless sensor's single input and six diagnostics as input registers at consecutive
 * offsets, each read with the read-input-register function. The template length is 6, and packed
 * addressing is the default. SetupMap runs the inherited setup before adding these items. The map
 * has no holding items, so the mode does not affect the layout.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi
{
    internal class MapPNSHDWWISEN : GenericsModuleMap<PNSHDWWISEN>
    {
        public MapPNSHDWWISEN(PNSHDWWISEN module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // None of the items has a trailing span, so each takes one offset. The input is at 0,
            // and presence, configuration, the two quality indexes, battery low and battery level
            // follow at offsets 1 to 6.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic5BatteryLow, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic6BatteryLevel, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
