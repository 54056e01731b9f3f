/*
 * Builds the Modbus slave register map for a PNSHG503BSLD module. Its four inputs and three
 * diagnostic signals become input register items, and its four outputs become holding register
 * items. The constructor sets a 12-word template and the addressing mode, Packed by default.
 * SetupMap runs the base setup before SetupMapRev adds the module's items. The offsets in both
 * layouts are the same as in the PNSHG060WSLD map.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHG503BSLD : GenericsModuleMap<PNSHG503BSLD>
    {
        #region Constructors

        public MapPNSHG503BSLD(PNSHG503BSLD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // 12 words per module block. The largest offset used by either layout is 10, so every
            // item fits.
            MapTemplateWordLenght = 12;
        }

        #endregion


        public override void SetupMap()
        {
            base.SetupMap();
            // Called after base.SetupMap, so this module's signals are added after the base map's
            // own setup.
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed layout: input items use offsets 0 to 6, and holding items below restart
                // at 0, so the two register kinds are numbered separately.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex));
                // Outputs are holding items with function code ReadHoldingRegister and a final
                // argument of 1, numbered 0 to 3 in packed mode.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Non-packed layout: one sequence runs inputs at 0 to 3, outputs at 4 to 7 and
                // diagnostics at 8 to 10. Each signal gets a distinct offset, so adding one shifts
                // all the offsets that follow.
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
