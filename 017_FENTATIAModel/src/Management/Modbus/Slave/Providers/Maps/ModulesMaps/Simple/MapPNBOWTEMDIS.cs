/*
 * Maps a module's room temperature to input registers and its heat and cool outputs to holding
 * registers. The holding offsets depend on the addressing mode. SetupMapRev runs after the
 * inherited setup and picks one of two layouts inside an 8-word template. Packed addressing is the
 * default.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBOWTEMDIS : GenericsModuleMap<PNBOWTEMDIS>
    {
        public MapPNBOWTEMDIS(PNBOWTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            // Only Linear takes this branch. Any other mode, including the Packed default, takes
            // the else branch.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Linear)
            {
                // The trailing 2 gives this item twice the span of the items without one, so the
                // temperature covers offsets 0 and 1.
                AddInputRegisterItem(GetItem(0, Module.SignalInput2TempRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // In Linear mode the holding offsets start again at 0, apart from the input
                // offsets, so heat is at 0 and cool is at 1.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput2Heat, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput3Cool, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput2TempRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // Here the holding items follow the input item: temperature starts at 0 with a
                // span of 2 and takes 0 and 1, so heat lands at 2 and cool at 3.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput2Heat, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput3Cool, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
        }
    }
}
