/*
 * Exposes eight inputs as input registers and one output as a holding register, each read with its
 * register type's read function, inside a 65-word template. Packed addressing is the default.
 * After the inherited setup, SetupMapRev builds one of two layouts. The input layout is the same
 * in both, and only the offset of the holding item depends on the mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi
{
    internal class MapPNSHDWRE16AE230 : GenericsModuleMap<PNSHDWRE16AE230>
    {
        public MapPNSHDWRE16AE230(PNSHDWRE16AE230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 65;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Only Linear takes this branch. Any other mode falls through to the else layout.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Linear)
            {
                // The spans build the input offsets: five 4-word items at 0, 4, 8, 12 and 16, then
                // three 2-word items at 20, 22 and 24, with the last ending before 26.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(4, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, Module.SignalInput5, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(20, Module.SignalInput6, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, Module.SignalInput7, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, Module.SignalInput8, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // In Linear mode the holding registers have their own offsets, so the output
                // starts at 0 whatever the input layout is.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                // This input layout is the same as the Linear one. A change to an offset or a span
                // here has to be made in both branches.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(4, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, Module.SignalInput5, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(20, Module.SignalInput6, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, Module.SignalInput7, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, Module.SignalInput8, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // The output goes after the last input word: the last input starts at 24 and spans
                // 2, which gives 26. If an input span is changed, this value must change with it.
                AddHoldingRegisterItem(GetItem(26, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
        }
    }
}
