/*
 * Builds the Modbus slave register map for a PNBFWLS4 module. Four input signals become
 * input-register items and four output signals become holding-register items, each one unit long.
 * The constructor forwards the module and addressing mode to the generic base and sets the
 * template length to 10. SetupMap calls the base setup and then SetupMapRev, which appends the
 * items. In both modes the input offsets are 0 to 3; the mode changes only where the holding items
 * begin.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.Simple;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBFWLS4 : GenericsModuleMap<PNBFWLS4>
    {
        public MapPNBFWLS4(PNBFWLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template is 10 words long, and the largest offset used, 7 in the unpacked
            // layout, stays below it.
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            // The base setup goes first, so the module items are added on top of whatever the base
            // has already set up.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            switch (ModuleAddressMode)
            {
                case ModuleRegisterAddressingMode.Packed:
                // Because default shares this branch, every mode except Unpacked produces the
                // packed layout.
                default:

                    AddInputRegisterItem(GetItem(00, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    // Packed numbering lets holding offsets start at 0 again. These items are
                    // added to the holding table through a separate call, so they stay distinct
                    // from input items with the same numbers.
                    AddHoldingRegisterItem(GetItem(00, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(01, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(02, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(03, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
                case ModuleRegisterAddressingMode.Unpacked:

                    AddInputRegisterItem(GetItem(00, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    // Unpacked shifts the outputs to offsets 4 to 7, after the inputs at 0 to 3.
                    // For example, SignalOutput4 moves from 3 to 7.
                    AddHoldingRegisterItem(GetItem(04, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(05, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(06, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(07, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
            }
        }
    }
}
