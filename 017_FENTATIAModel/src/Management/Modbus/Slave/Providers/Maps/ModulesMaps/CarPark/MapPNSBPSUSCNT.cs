/*
 * Lays out one PNSBPSUSCNT module as twelve one-word input registers, with no holding registers.
 * Temperature sits at offset 0 and the diagnostic signals fill offsets 1 to 11. The constructor
 * sets the template size and passes the addressing mode to the base, and SetupMap runs the
 * inherited setup first and then adds the items in offset order. Its list is MapPNSBPILED's input
 * list with calibration and sensor error diagnostics added.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    /// <summary>
    /// Register map for the PNSBPSUSCNT module.
    /// </summary>
    internal class MapPNSBPSUSCNT : GenericsModuleMap<PNSBPSUSCNT>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSBPSUSCNT(PNSBPSUSCNT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Twelve items of one word each at offsets 0 to 11 give 12.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalInputTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Presence follows temperature at 1 here, since no output word comes first as in
            // MapPNSBPILED.
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnosticPowVoltageDrop, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnosticDVoltageDrop, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnosticBaseHolderFault, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnosticLocalButtonFault, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The calibration and sensor error items at 8 and 9 push the two voltage readings to
            // 10 and 11.
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnosticCalibrationError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnosticSensorError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The voltage readings are the last two items; offset 11 plus one word matches the
            // template size of 12.
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticPowVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(11, Module.SignalDiagnosticDVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
