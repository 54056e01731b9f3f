/*
 * Exposes eight inputs of the module as input registers packed back to back in a 32-word template,
 * each read with the read-input-register function. Packed addressing is the default. SetupMap runs
 * the inherited setup before it adds these items. The map has no holding items, so the addressing
 * mode is not checked.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi
{
    internal class MapPNSHDWEM16A230 : GenericsModuleMap<PNSHDWEM16A230>
    {
        public MapPNSHDWEM16A230(PNSHDWEM16A230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 32;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Each offset is the previous offset plus the previous call's trailing span. Five
            // 4-word items sit at 0, 4, 8, 12 and 16, then three 2-word items at 20, 22 and 24, so
            // the last one ends just before 26. If a span changes, every later offset has to move
            // with it.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(4, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(8, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(12, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(16, Module.SignalInput5, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(20, Module.SignalInput6, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(22, Module.SignalInput7, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(24, Module.SignalInput8, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
        }
    }
}
