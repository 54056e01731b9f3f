/*
 * Lays out one PNSBPILED module as eleven one-word registers. The output signal sits at offset 0
 * in the holding registers, and temperature followed by the diagnostic signals fill offsets 1 to
 * 10 in the input registers. The constructor fixes the template size and hands the addressing mode
 * to the base. SetupMap then runs the inherited setup and adds each item that GetItem builds from
 * an offset, a signal, a register table, a function code and a word count.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    /// <summary>
    /// Register map for the PNSBPILED module.
    /// </summary>
    internal class MapPNSBPILED : GenericsModuleMap<PNSBPILED>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which is passed to the base unchanged.
        /// </summary>
        public MapPNSBPILED(PNSBPILED module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The last item sits at offset 10 and takes one word, so the items cover 11 words, the
            // value set here.
            MapTemplateWordLenght = 11;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // Temperature takes offset 1 because the output item already holds 0; the input items
            // count on from there instead of restarting at 0.
            AddInputRegisterItem(GetItem(1, Module.SignalInputTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnosticPowVoltageDrop, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnosticDVoltageDrop, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnosticBaseHolderFault, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnosticLocalButtonFault, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The two voltage readings close the list at offsets 9 and 10.
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnosticPowVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticDVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
