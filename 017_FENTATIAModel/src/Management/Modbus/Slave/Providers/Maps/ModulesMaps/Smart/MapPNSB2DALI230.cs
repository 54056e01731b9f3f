using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSB2DALI230 module.
    /// </summary>
    internal class MapPNSB2DALI230 : GenericsModuleMap<PNSB2DALI230>
    {
        public MapPNSB2DALI230(PNSB2DALI230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic4DaliLampFailure, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic5DaliNetworkShorted, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic6DaliBallastNoAnswer, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
