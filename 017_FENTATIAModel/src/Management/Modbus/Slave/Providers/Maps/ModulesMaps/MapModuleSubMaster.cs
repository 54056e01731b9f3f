/*
 * Exposes a sub-master module's current, voltage and quality-index diagnostics as input registers
 * at offsets 0, 1 and 2. Every item is read with the read-input-register function. The constructor
 * sets the template length to 10, and packed addressing is the default. SetupMap runs the
 * inherited setup first and then adds these three items, so the module's own entries are added
 * after whatever the base adds.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps
{
    internal class MapModuleSubMaster : GenericsModuleMap<ModuleSubMaster>
    {
        public MapModuleSubMaster(ModuleSubMaster module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The addressing mode is not checked here: the map holds only input registers, so the
            // offsets stay 0 to 2 in every mode.
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Current, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Voltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
