/*
 * Registers this smart module's signals in a Modbus slave memory map, as input register items for
 * the inputs and diagnostics and holding register items for the White and Blue outputs. The
 * constructor fixes the addressing mode, which defaults to Packed, and a 16-word template length.
 * SetupMap calls the inherited setup and then SetupMapRev, which chooses each item's offset from
 * the mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSBQP360L24MFO : GenericsModuleMap<PNSBQP360L24MFO>
    {
        public MapPNSBQP360L24MFO(PNSBQP360L24MFO module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // In either mode no offset below goes past 11, within this 16-word length.
            this.MapTemplateWordLenght = 16;
        }
        public override void SetupMap()
        {
            // Must come first: the inherited setup registers its items before this module's items
            // are added.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed gives input and holding registers separate offsets that each begin at 0. Any
            // other mode puts the holding items right after the inputs, so one index runs from 0
            // to 11.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // This item has length 2, so it covers offsets 4 and 5; offset 3 is left
                // unassigned, and the next item begins at 6.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Holding offsets begin again at 0, because holding registers are a separate
                // Modbus table from input registers.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // As in the Packed branch, Lux spans 4 and 5, and all inputs fit within 0 to 9.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Holding offsets continue after input offset 9, so White is at 10 and Blue at 11.
                // Extending the inputs past 9 would overlap these offsets.
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
