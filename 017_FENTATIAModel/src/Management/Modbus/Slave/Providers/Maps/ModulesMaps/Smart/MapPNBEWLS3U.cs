/*
 * Builds the Modbus slave register map for a PNBEWLS3U module, which exposes three inputs, three
 * outputs and three diagnostic signals over a 10-word template. The constructor keeps the
 * addressing mode, Packed by default, and SetupMap calls the base setup before SetupMapRev adds
 * the items. In Packed mode input items are numbered 0-5 and holding items 0-2; in the other mode
 * the nine signals share indexes 0-8. Both layouts use the same signals with the same register
 * kinds and function codes, so only the indexes differ.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	internal class MapPNBEWLS3U : GenericsModuleMap<PNBEWLS3U>
	{
        public MapPNBEWLS3U(PNBEWLS3U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length in words for this module type, fixed at construction.
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed: inputs 0-2, then diagnostics 3-5 as input items; outputs count separately
            // from holding index 0.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                //holding
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // In the shared count the outputs follow the inputs at 3-5, which puts the
                // diagnostics at 6-8.
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                // Diagnostics come last in this layout, so adding an output would shift all three
                // of their indexes.
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            }
        }
    }
}
