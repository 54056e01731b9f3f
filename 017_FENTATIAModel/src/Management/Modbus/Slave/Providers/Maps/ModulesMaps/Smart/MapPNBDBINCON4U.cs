/*
 * Maps a PNBDBINCON4U module's four inputs and three diagnostics to input-register entries 0x00 to
 * 0x06, after base.SetupMap has run. No branch reads ModuleAddressMode, so Packed and any other
 * mode get the same layout. No holding entries are added.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    
    internal class MapPNBDBINCON4U : GenericsModuleMap<PNBDBINCON4U>
    {
        public MapPNBDBINCON4U(PNBDBINCON4U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 1100 is 12, more than the seven offsets this map fills.
            MapTemplateWordLenght = 0b1100; // 12
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
            AddInputRegisterItem(GetItem(0x00, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Inputs 1 to 4 sit at consecutive offsets 0x00 to 0x03, in signal order.
            AddInputRegisterItem(GetItem(0x01, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x02, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x03, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The diagnostics follow the fourth input directly, at 0x04, 0x05 and 0x06.
            AddInputRegisterItem(GetItem(0x04, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x05, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x06, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

        }


    }
}
