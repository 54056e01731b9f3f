/*
 * Maps a PNBDBIOCP8AU module, which has four inputs, four outputs and three diagnostics. SetupMap
 * runs base.SetupMap and then SetupMapRev. In Packed mode the input table runs 0x00 to 0x06
 * (inputs, then diagnostics) and the holding table restarts at 0x00 for the four outputs. In any
 * other mode all eleven entries share one sequence: inputs 0x00 to 0x03, outputs 0x04 to 0x07,
 * diagnostics 0x08 to 0x0A.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBDBIOCP8AU : GenericsModuleMap<PNBDBIOCP8AU>
    {
        public MapPNBDBIOCP8AU(PNBDBIOCP8AU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 1100 is 12, one more than the eleven offsets the non-Packed layout fills.
            MapTemplateWordLenght = 0b1100; // 12
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The branch changes only the offsets, not which signals are mapped. Each branch adds
            // the same eleven signals, and each holding entry uses
            // ModbusFunctionCode.ReadHoldingRegister.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Input N sits at offset N minus one in both layouts, so these four offsets never
                // move between modes.
                AddInputRegisterItem(GetItem(0x01, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x02, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x03, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // In Packed mode the diagnostics follow input 4 directly, at 0x04 to 0x06.
                AddInputRegisterItem(GetItem(0x04, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x05, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x06, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));


                //HOLDING DESCRIPTION TABLE
                AddHoldingRegisterItem(GetItem(0x00, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                // The holding offsets restart at 0x00 here, so holding 0x00 to 0x03 overlaps input
                // 0x00 to 0x03 by number only.
                AddHoldingRegisterItem(GetItem(0x01, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x02, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x03, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The inputs keep 0x00 to 0x03 in the shared sequence too.
                AddInputRegisterItem(GetItem(0x01, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x02, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x03, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //HOLDING DESCRIPTION TABLE

                AddHoldingRegisterItem(GetItem(0x04, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                // The outputs start at 0x04, after the last input. For example, output 2 is at
                // 0x05, where in Packed mode it would be at 0x01.
                AddHoldingRegisterItem(GetItem(0x05, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x06, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x07, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                //HOLDING DESCRIPTION TABLE "INPUT REGISTERS"

                AddInputRegisterItem(GetItem(0x08, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The diagnostics move to 0x08 through 0x0A because the four outputs take 0x04 to
                // 0x07. Input 4 is at 0x03, so the diagnostics end up four places later than in
                // Packed mode.
                AddInputRegisterItem(GetItem(0x09, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x0A, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }

    }
}
