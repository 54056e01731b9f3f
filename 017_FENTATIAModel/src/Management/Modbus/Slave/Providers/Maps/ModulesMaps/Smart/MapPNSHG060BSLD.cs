/*
 * Builds the Modbus register layout for a PNSHG060BSLD module, which has four inputs, four outputs
 * and three diagnostics and no two-word item. The constructor sets a template length of 12.
 * SetupMap adds these items after the base class setup. In Packed mode, input and holding offsets
 * each restart at 0. In any other mode, all items share one offset sequence, so every item has its
 * own offset.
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
    internal class MapPNSHG060BSLD : GenericsModuleMap<PNSHG060BSLD>
    {
        /// <summary>
        /// Product config map constructor
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="mode">Module addressing mode</param>
        public MapPNSHG060BSLD(PNSHG060BSLD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This is assigned after the base constructor, so it takes precedence. The non-packed
            // layout below reaches offset 10, using eleven words of the 12.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SetupMap()
        {
            // The base class setup runs before the module-specific items are added on top of it.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Map for rev module
        /// </summary>
        private void SetupMapRev()
        {
            // Any mode other than Packed falls into the else branch.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // In Packed mode, the inputs and diagnostics form one contiguous input block at 0
                // to 6. There is no gap because every item here is one word long.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Holding offsets start again at 0, so holding offset 0 and input offset 0 refer
                // to different items in this mode.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In non-packed mode, the inputs take 0 to 3. The outputs and diagnostics continue
                // the same count instead of restarting.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The outputs follow straight after the four inputs at 4 to 7. In packed mode they
                // sit at 0 to 3.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // The diagnostics end the sequence at 8 to 10, after the outputs, instead of at 4
                // to 6 as in packed mode.
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
