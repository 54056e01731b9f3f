using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    /// <summary>
    /// Register map for the PNSB2DI48524 module.
    /// </summary>
    internal class MapPNSB2DI48524 : GenericsModuleMap<PNSB2DI48524>
    {
        public MapPNSB2DI48524(PNSB2DI48524 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnosticDisplayIsConnected, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnosticDisplayIsCorrect, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnosticConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnosticQualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
