using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    /// <summary>
    /// Register map for the PNSBP2DIW48524 module: the diagnostics of the wired display interface
    /// (SBP2DI48524) at 0 to 3, then the sub-master quality index at 4, one address space for both modes.
    /// </summary>
    internal class MapPNSBP2DIW48524 : GenericsModuleMap<PNSBP2DIW48524>
    {
        public MapPNSBP2DIW48524(PNSBP2DIW48524 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 5;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            AddInputRegisterItem(GetItem(0, Module.SignalDiagnosticDisplayIsConnected, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnosticDisplayIsCorrect, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnosticConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnosticQualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnosticQualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
