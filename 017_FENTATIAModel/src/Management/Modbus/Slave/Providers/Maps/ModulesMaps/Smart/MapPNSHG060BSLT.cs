/*
 * Builds the Modbus register layout for a PNSHG060BSLT module, including a two-word room
 * temperature input. The constructor sets a template length of 16. SetupMap runs the base class
 * setup and then adds input and holding items at fixed offsets. In Packed mode, each register kind
 * is numbered from 0 on its own. In any other mode, inputs, outputs and diagnostics take
 * consecutive offsets from a single range.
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
    internal class MapPNSHG060BSLT : GenericsModuleMap<PNSHG060BSLT>
    {
        /// <summary>
        /// Product config map constructor
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="mode">Module addressing mode</param>
        public MapPNSHG060BSLT(PNSHG060BSLT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This runs after the base constructor, so it is the value that stays. The non-packed
            // offsets 0 through 12 fit inside this length of 16.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SetupMap()
        {
            // The module-specific items below are added only after the base class setup has
            // finished.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Map for rev module
        /// </summary>
        private void SetupMapRev()
        {
            // Only Packed chooses the first layout. All other modes use the shared-sequence
            // layout.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // In Packed mode, the input items run from 0 to 8, with a skip after the room
                // temperature.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Room temperature is given 2 as its last argument, and the following item starts
                // at 6, so it covers offsets 4 and 5.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Holding offsets restart at 0 in packed mode, independent of the input offsets.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In non-packed mode, the inputs come first at 0 to 5, with the room temperature
                // again spanning 4 and 5.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // The outputs continue the shared sequence at 6 to 9, after the temperature words,
                // rather than starting at 0.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // The diagnostics end the shared sequence at 10 to 12. In packed mode they sit at
                // 6 to 8.
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
