/*
 * Defines a fixed Modbus input-register layout for a module with four two-word inputs and four
 * one-word diagnostic signals. SetupMap runs the base setup and then adds these items. No holding
 * registers are mapped, and the addressing mode is not consulted, so the layout is the same in
 * both modes.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    internal class MapPNSHJWINS04230 : GenericsModuleMap<PNSHJWINS04230>
    {
        public MapPNSHJWINS04230(PNSHJWINS04230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This length is fixed and not computed from the items, which occupy addresses 0-11
            // (12 words).
            MapTemplateWordLenght = 20;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();

        }

        private void SetupMapRev()
        {
            // Each input takes two words, so the start addresses step by 2 (0, 2, 4, 6), and the
            // diagnostics begin at 8.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(4, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(6, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

            AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

        }
    }
}
