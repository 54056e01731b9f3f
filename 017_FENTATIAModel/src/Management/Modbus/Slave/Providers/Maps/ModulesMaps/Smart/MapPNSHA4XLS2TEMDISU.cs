/*
 * Lays out a Modbus slave register map for this smart module. Two temperature readings, three
 * diagnostics and two buttons are bound to input register offsets, and four LEDs to holding
 * register offsets. The constructor records the addressing mode, which defaults to Packed, and
 * sets a 16-word template length. SetupMap runs the inherited setup and then SetupMapRev, which
 * chooses the offsets by mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHA4XLS2TEMDISU : GenericsModuleMap<PNSHA4XLS2TEMDISU>
    {
        public MapPNSHA4XLS2TEMDISU(PNSHA4XLS2TEMDISU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The largest offset used below is 12, in the non-Packed layout, which stays under
            // this 16-word length.
            this.MapTemplateWordLenght = 16;
        }
        public override void SetupMap()
        {
            // The inherited setup runs before this module's items are added, so its entries come
            // first.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed numbers inputs and holdings separately from 0. The other mode numbers them in
            // one sequence, with inputs at 0 to 8 and LEDs at 9 to 12.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Both temperatures are two-word items: TRoom covers 0 and 1, and TSystem covers 2
                // and 3. The single-word diagnostics therefore start at 4.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The buttons take the last input offsets, 7 and 8, in both modes.
                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The holding offsets start over at 0 in a separate Modbus table, so the four LEDs
                // take 0 to 3.
                AddHoldingRegisterItem(GetItem(0, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The input offsets match the Packed branch exactly; only the LED offsets change.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The LEDs follow the last input at 8, so Led1 to Led4 sit at 9 to 12. An input
                // added past 8 would run into these offsets.
                AddHoldingRegisterItem(GetItem(9, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(12, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }
    }
}
