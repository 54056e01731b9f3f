/*
 * Exposes a car-park sub-master's current, voltage and quality-index diagnostics as input
 * registers at offsets 0, 1 and 2, each read with the read-input-register function. The
 * constructor sets a template length of 5 and defaults to packed addressing. SetupMap runs the
 * inherited setup before it adds these items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps
{
    internal class MapModuleSubMasterCarPark : GenericsModuleMap<ModuleSubMasterCarPark>
    {
        public MapModuleSubMasterCarPark(ModuleSubMasterCarPark module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            // These are the same three offsets the plain sub-master map fills, but here they sit
            // in a 5-word template instead of a 10-word one.
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Current, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Voltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
        }
    }
}
