/*
 * Builds the Modbus slave register map for a PNBACCKEYPADDCU module. SetupMap runs base.SetupMap
 * and then SetupMapRev, which maps two inputs, three outputs and three diagnostics. In Packed mode
 * the input table and the holding table each start at zero. In any other mode all eight entries
 * share one sequence from 0x00 to 0x07: inputs first, then holding entries, then diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using Core.Modules.Dupline.Smart;

    internal class MapPNBACCKEYPADDCU : GenericsModuleMap<PNBACCKEYPADDCU>
    {
        public MapPNBACCKEYPADDCU(PNBACCKEYPADDCU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 1000 is 8, the same as the number of offsets the non-Packed layout fills.
            MapTemplateWordLenght = 0b1000; // 8
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // In Packed mode, inputs use 0x00 to 0x04 and holding entries 0x00 to 0x02. In the
            // other layout, inputs use 0x00 and 0x01, holding entries 0x02 to 0x04 and diagnostics
            // 0x05 to 0x07.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.SignalInput1Bell, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x01, Module.SignalInput2Lock, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The diagnostics follow the two inputs directly, so Presence lands at 0x02.
                AddInputRegisterItem(GetItem(0x02, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x03, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x04, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));


                //HOLDING DESCRIPTION TABLE
                AddHoldingRegisterItem(GetItem(0x00, Module.SignalOutput1Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                // The holding offsets restart at 0x00 in this branch, independent of the input
                // offsets above.
                AddHoldingRegisterItem(GetItem(0x01, Module.SignalOutput2Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x02, Module.SignalOutput3Buzzer, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"

                AddInputRegisterItem(GetItem(0x00, Module.SignalInput1Bell, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x01, Module.SignalInput2Lock, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //HOLDING DESCRIPTION TABLE

                AddHoldingRegisterItem(GetItem(0x02, Module.SignalOutput1Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                // In the shared sequence the three holding entries take 0x02 to 0x04, right after
                // the two inputs.
                AddHoldingRegisterItem(GetItem(0x03, Module.SignalOutput2Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(0x04, Module.SignalOutput3Buzzer, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                //HOLDING DESCRIPTION TABLE "INPUT REGISTERS"

                AddInputRegisterItem(GetItem(0x05, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The diagnostics land at 0x05 to 0x07, after the last holding entry at 0x04.
                AddInputRegisterItem(GetItem(0x06, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x07, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }

    }
}
