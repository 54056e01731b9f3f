/*
 * Maps a PNBDBINCON8U module's eight inputs and three diagnostics to consecutive input-register
 * entries 0x00 to 0x0A, after base.SetupMap has run. No branch reads ModuleAddressMode and no
 * holding entries are added, so every mode gets the same offsets. Adding a signal means choosing
 * the next free offset, 0x0B, or shifting the diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{

    internal class MapPNBDBINCON8U : GenericsModuleMap<PNBDBINCON8U>
    {
        public MapPNBDBINCON8U(PNBDBINCON8U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 10100 is 20, written in binary like the other maps; it is more than the
            // eleven offsets used here.
            MapTemplateWordLenght = 0b10100; // 20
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
            // Inputs 1 to 4 take 0x00 to 0x03, and each input's offset is its number minus one.
            AddInputRegisterItem(GetItem(0x01, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 
            AddInputRegisterItem(GetItem(0x02, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 
            AddInputRegisterItem(GetItem(0x03, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            // Inputs 5 to 8 continue the same run, at 0x04 to 0x07.
            AddInputRegisterItem(GetItem(0x04, Module.SignalInput5, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 
            AddInputRegisterItem(GetItem(0x05, Module.SignalInput6, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 
            AddInputRegisterItem(GetItem(0x06, Module.SignalInput7, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x07, Module.SignalInput8, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 

            // The diagnostics come after the eighth input, at 0x08, 0x09 and 0x0A (decimal 10).
            AddInputRegisterItem(GetItem(0x08, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x09, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x0A, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

        }
    }
}
