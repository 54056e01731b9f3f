/*
 * Exposes four inputs and six diagnostics of a wireless module as input registers, each read with
 * the read-input-register function, inside a 12-word template. Packed addressing is the default.
 * SetupMap runs the inherited setup before adding the items. No call passes a trailing span, and
 * the offsets run from 0 to 9 one step apart, so each item takes one offset.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi
{
    internal class MapPNSHE5XWLS4 : GenericsModuleMap<PNSHE5XWLS4>
    {
        public MapPNSHE5XWLS4(PNSHE5XWLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The map has only input items, so the addressing mode is not checked and this layout
            // applies in every mode.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

            // The diagnostics follow the four inputs: presence at 4, configuration at 5, quality
            // indexes at 6 and 7, and the battery values at 8 and 9.
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic5BatteryLow, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic6BatteryLevel, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
