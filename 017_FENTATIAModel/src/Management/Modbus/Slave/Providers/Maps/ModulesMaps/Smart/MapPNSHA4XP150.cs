/*
 * Lays out one PNSHA4XP150 module as seven one-word registers. A single output is a holding
 * register at offset 0, and the PIR, alarm and bus-voltage inputs plus three diagnostics are input
 * registers at 1 to 6. The constructor sets the template size and passes the addressing mode to
 * the base, and SetupMap adds the items after the inherited setup.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSHA4XP150 module.
    /// </summary>
    internal class MapPNSHA4XP150 : GenericsModuleMap<PNSHA4XP150>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHA4XP150(PNSHA4XP150 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Seven one-word items at offsets 0 to 6 give 7.
            MapTemplateWordLenght = 7;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (outputs, inputs, diagnostics), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // The PIR input starts the input registers at 1, right after the output at 0.
            AddInputRegisterItem(GetItem(1, Module.SignalInput1Pir, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The three diagnostics take the last offsets, 4 to 6.
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
