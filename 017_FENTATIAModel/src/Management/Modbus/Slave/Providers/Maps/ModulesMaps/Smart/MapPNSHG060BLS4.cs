/*
 * Builds the Modbus register layout for a PNSHG060BLS4 module. The constructor keeps the
 * addressing mode and sets a template length of 16. SetupMap runs the base class setup first, then
 * registers each module signal as an input or holding register item at a fixed offset. In Packed
 * mode, offsets restart at 0 for each register kind. In any other mode, every item takes its own
 * offset from one shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Product config map 
    /// </summary>
    internal class MapPNSHG060BLS4 : GenericsModuleMap<PNSHG060BLS4>
    {
        /// <summary>
        /// Product config map constructor
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="mode">Module addressing mode</param>
        public MapPNSHG060BLS4(PNSHG060BLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This runs after the base constructor, so it overrides any value the base assigned.
            // The non-packed layout below uses offsets 0 through 12, which is thirteen words and
            // fits inside 16.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs first, and the module-specific items are then added to whatever
            // it has built.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Map for rev module
        /// </summary>
        private void SetupMapRev()
        {
            // Only Packed takes the first branch. Every other addressing mode value, including any
            // added later, gets the non-packed layout.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // In Packed mode, input items number 0 to 8 and holding items number 0 to 3
                // independently, so offsets 0 to 3 appear once in each register kind.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Temperature is the only item given 2 as the last argument, and the next offset
                // is 6 rather than 5, so it occupies offsets 4 and 5.
                AddInputRegisterItem(GetItem(4, Module.SignalInput5Temperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Outputs are holding items and are registered with the read-holding function
                // code. Their offsets restart at 0 and do not continue from the input items.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In non-packed mode, one running offset sequence covers all items: inputs at 0 to
                // 5, outputs at 6 to 9 and diagnostics at 10 to 12. No two items share an offset,
                // even across register kinds.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalInput5Temperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // The outputs start at 6 because the two-word temperature item ends at offset 5.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // The diagnostics sit at 6 to 8 in packed mode but at 10 to 12 here, after the
                // outputs, so their offsets depend on the active mode.
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
