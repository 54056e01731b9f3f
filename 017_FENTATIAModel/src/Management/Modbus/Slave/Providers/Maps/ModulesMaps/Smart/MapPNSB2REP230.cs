/*
 * Lays out one PNSB2REP230 module as eleven one-word input registers, with no holding registers. A
 * diagnostic input and the repeated current and voltage take offsets 0 to 2, and eight numbered
 * diagnostics take 3 to 10. The constructor sets the template size and passes the addressing mode
 * to the base, and SetupMap runs the inherited setup and then adds the items in offset order.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSB2REP230 module.
    /// </summary>
    internal class MapPNSB2REP230 : GenericsModuleMap<PNSB2REP230>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSB2REP230(PNSB2REP230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Eleven one-word items at offsets 0 to 10 give 11.
            MapTemplateWordLenght = 11;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (outputs, inputs, diagnostics), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalInputDiagnostic, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The repeated current and voltage follow the diagnostic input at 0, taking 1 and 2.
            AddInputRegisterItem(GetItem(1, Module.SignalInput2CurrentRepeated, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalInput3VoltageRepeated, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Each numbered diagnostic sits at its own number plus 2: diagnostic 1 is at 3 and
            // diagnostic 8 is at 10.
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic4WrongConnection, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic5ShortCircuit, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic6OverloadWarning, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic7OverloadProtection, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Offset 10 is the last word covered, which matches the template size of 11.
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic8PeakOverSupply, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
