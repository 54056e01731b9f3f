/*
 * Builds the Modbus slave register map for a PNSBP2WREP230 module. Four diagnostic signals
 * (presence, configuration, quality index and sub-master quality index) are exposed as one-unit
 * input items at offsets 0 to 3. SetupMap runs the base setup first, then SetupMapRev appends
 * these items. SetupMapRev adds no holding-register items for this module.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    internal class MapPNSBP2WREP230 : GenericsModuleMap<PNSBP2WREP230>
    {
        public MapPNSBP2WREP230(PNSBP2WREP230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template length is 15, while the highest offset this class uses is 3.
            MapTemplateWordLenght = 15;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Both branches add the same four items at the same offsets, so the addressing mode
            // passed to the constructor does not change this map's items.
            switch (ModuleAddressMode)
            {
                case ModuleRegisterAddressingMode.Packed:
                default:

                    AddInputRegisterItem(GetItem(00, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    break;
                case ModuleRegisterAddressingMode.Unpacked:

                    AddInputRegisterItem(GetItem(00, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    break;
            }
        }
    }
}
