/*
 * Lays out one PNSHJWD200WEBLS230 module in twenty-nine words of input registers, with no holding
 * registers. Two one-word inputs come first, then the energy, voltage, current, power and demand
 * readings as multi-word items, then eleven one-word diagnostics. The constructor sets the
 * template size and passes the addressing mode to the base, and SetupMap adds the items after the
 * inherited setup. The list after the inputs is the same as in MapPNSHJWD200WE115, one place
 * earlier because two input words replace three holding words.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    /// <summary>
    /// Register map for the PNSHJWD200WEBLS230 module.
    /// </summary>
    internal class MapPNSHJWD200WEBLS230 : GenericsModuleMap<PNSHJWD200WEBLS230>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHJWD200WEBLS230(PNSHJWD200WEBLS230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Two input words, 4 + 2 + 2 + 4 + 4 = 16 words of readings and eleven diagnostics
            // give 2 + 16 + 11 = 29.
            MapTemplateWordLenght = 29;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The second input at 1 is the last one-word item before the readings.
            AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The energy reading takes four words, 2 to 5, so voltage starts at 6 and current at
            // 8.
            AddInputRegisterItem(GetItem(2, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(6, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(8, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // Power and demand take four words each, 10–13 and 14–17, so the diagnostics start at
            // 18.
            AddInputRegisterItem(GetItem(10, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(14, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            // The eleven diagnostics fill 18 to 28, and offset 28 plus one word matches the
            // template size of 29.
            AddInputRegisterItem(GetItem(18, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(19, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(20, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(21, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(22, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(23, Module.SignalDiagnostic6OverVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(24, Module.SignalDiagnostic7OverTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(25, Module.SignalDiagnostic8HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic9OverPeak, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic10LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic11ShortCircuit, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
