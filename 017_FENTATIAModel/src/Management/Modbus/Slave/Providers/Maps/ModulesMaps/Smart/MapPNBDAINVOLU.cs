/*
 * Maps a PNBDAINVOLU module's one input signal and its three diagnostic signals to consecutive
 * input-register entries 0x00 to 0x03, after base.SetupMap has run. No branch reads
 * ModuleAddressMode and no holding entries are added, so every mode gets the same offsets.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{

    internal class MapPNBDAINVOLU : GenericsModuleMap<PNBDAINVOLU>
    {
        public MapPNBDAINVOLU(PNBDAINVOLU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
            AddInputRegisterItem(GetItem(0x00, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            // The diagnostics start right after the single input, at 0x01.
            AddInputRegisterItem(GetItem(0x01, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x02, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(0x03, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

        }


    }
}
