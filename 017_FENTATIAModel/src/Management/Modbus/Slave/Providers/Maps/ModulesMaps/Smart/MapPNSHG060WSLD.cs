/*
 * Builds the Modbus slave register map for a PNSHG060WSLD module. Its four inputs and three
 * diagnostic signals become input register items, and its four outputs become holding register
 * items. The constructor sets the template size and the addressing mode, which defaults to Packed.
 * SetupMap lets the base class set up first, then SetupMapRev places this module's signals. Packed
 * mode numbers input and holding items separately from zero, while the other mode gives every
 * signal its own offset in one shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHG060WSLD : GenericsModuleMap<PNSHG060WSLD>
    {
        #region Constructors

        public MapPNSHG060WSLD(PNSHG060WSLD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Reserves 12 words for the module's block. The highest offset either layout uses is
            // 10, so every item fits inside it.
            MapTemplateWordLenght = 12;
        }

        #endregion


        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so this module's items are added after whatever the base
            // map sets up.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed layout: input items take offsets 0 to 6, and holding items start again at
                // 0. Offset 0, for example, is used once by SignalInput1 and once by
                // SignalOutput1, one in each register kind.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex));
                // Each output is added as a holding item with function code ReadHoldingRegister
                // and a final argument of 1. Outputs keep the same relative order, 0 to 3, as the
                // inputs.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Non-packed layout: one offset sequence covers both register kinds, with inputs
                // at 0 to 3, outputs at 4 to 7 and diagnostics at 8 to 10. No two items share an
                // offset, so inserting a signal means renumbering everything after it.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex));
            }
        }

        
    }
}
