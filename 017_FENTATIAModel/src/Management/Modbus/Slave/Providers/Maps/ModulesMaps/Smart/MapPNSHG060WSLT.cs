/*
 * Builds the Modbus slave register map for a PNSHG060WSLT module. Four inputs, SignalTRoom and
 * three diagnostics become input register items, and four outputs become holding register items.
 * The constructor sets the template size and takes the addressing mode, Packed by default.
 * SetupMap runs the base setup first, and then SetupMapRev adds this module's items. Packed mode
 * numbers the two register kinds separately, while the other mode uses one shared offset sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHG060WSLT : GenericsModuleMap<PNSHG060WSLT>
    {
        #region Constructors

        public MapPNSHG060WSLT(PNSHG060WSLT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Reserves 16 words per module block. The highest offset used is 12, reached in the
            // non-packed layout, so every item stays inside it.
            MapTemplateWordLenght = 16;
        }

        #endregion


        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so these module-specific items are added once the base
            // setup has finished.
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4));
                // SignalTRoom takes a final argument of 2, and the next item starts at 6, so
                // offsets 4 and 5 both belong to it. Changing its size means shifting every later
                // offset in this branch.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                // Because SignalTRoom spans two offsets, the diagnostics sit at 6 to 8 here.
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex));
                // Holding items start again at 0 in packed mode, independent of the input offsets
                // above.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Non-packed layout: one sequence runs inputs at 0 to 3, SignalTRoom at 4 and 5,
                // outputs at 6 to 9 and diagnostics at 10 to 12. No two items overlap.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4));
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence));
                AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration));
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex));
            }
        }

    }
}
