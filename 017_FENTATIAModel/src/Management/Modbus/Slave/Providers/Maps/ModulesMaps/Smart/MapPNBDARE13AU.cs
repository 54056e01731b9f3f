/*
 * Maps a PNBDARE13AU module, which has one output and three diagnostics, and no plain inputs.
 * SetupMap runs base.SetupMap and then SetupMapRev. In Packed mode the diagnostics take input
 * entries 0x00 to 0x02 and the output takes holding entry 0x00. In any other mode the output takes
 * 0x00 and the diagnostics follow at 0x01 to 0x03, in one shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{

    internal class MapPNBDARE13AU : GenericsModuleMap<PNBDARE13AU>
    {
        public MapPNBDARE13AU(PNBDARE13AU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 0110 is 6.
            MapTemplateWordLenght = 0b0110; // 6
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Both branches add the same four signals; only the offsets and the order of the add
            // calls differ. The other branch adds the holding entry before the inputs.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Packed mode numbers the input table from zero by itself, so the diagnostics take
                // 0x00 to 0x02 even though holding 0x00 also exists.
                AddInputRegisterItem(GetItem(0x01, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x02, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));


                //HOLDING DESCRIPTION TABLE
                AddHoldingRegisterItem(GetItem(0x00, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                //HOLDING DESCRIPTION TABLE

                AddHoldingRegisterItem(GetItem(0x00, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                //HOLDING DESCRIPTION TABLE "INPUT REGISTERS"

                AddInputRegisterItem(GetItem(0x01, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The diagnostics move up by one, to 0x01 through 0x03, because the output already
                // holds 0x00 in the shared sequence.
                AddInputRegisterItem(GetItem(0x02, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x03, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }

        }

    }
}
