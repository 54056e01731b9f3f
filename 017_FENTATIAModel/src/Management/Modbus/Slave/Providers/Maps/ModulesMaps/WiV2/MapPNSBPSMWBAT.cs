/*
 * Builds the Modbus slave register map for a PNSBPSMWBAT module. A bay status input and six
 * diagnostic signals, from presence through battery level, become one-unit input items at offsets
 * 0 to 6. SetupMap runs the base setup, then SetupMapRev appends these items.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    internal class MapPNSBPSMWBAT : GenericsModuleMap<PNSBPSMWBAT>
    {
        public MapPNSBPSMWBAT(PNSBPSMWBAT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The length of 12 covers offsets 0 to 6, with five offsets left over.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }


        /// <summary>
        /// There is no switch on ModuleAddressMode here, so packed and unpacked modes give the same
        /// seven input items and no holding items.
        /// </summary>
        private void SetupMapRev()
        {
            /* Use full memory map */
            AddInputRegisterItem(GetItem(00, Module.SignalInputBayStatusA, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            // The diagnostics start at offset 1 because the bay status input takes offset 0.
            AddInputRegisterItem(GetItem(01, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(02, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(03, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(04, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(05, Module.SignalDiagnostic5BatteryLow, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(06, Module.SignalDiagnostic6BatteryLevel, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
