/*
 * Exposes a LoRa sub-master's presence and configuration diagnostics as input registers at offsets
 * 0 and 1, read with the read-input-register function. The template length is 5, and packed
 * addressing is the default. SetupMap adds these items after the inherited setup has run.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps
{
    internal class MapModuleSubMasterLoRa : GenericsModuleMap<ModuleSubMasterLoRa>
    {
        public MapModuleSubMasterLoRa(ModuleSubMasterLoRa module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 5;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // There are no holding items, so the addressing mode never changes these two offsets.
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
