/*
 * Builds the Modbus slave register map for a PNBDDINCON4U module with four inputs, three
 * diagnostic signals and one output. The constructor fixes a 12-word template and keeps the
 * addressing mode, Packed by default. SetupMap runs the base setup and then SetupMapRev, which
 * places the signals. Packed mode numbers input and holding items separately from 0; the other
 * mode gives all eight signals one shared sequence from 0 to 7, inputs first, then the output,
 * then the diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBDDINCON4U : GenericsModuleMap<PNBDDINCON4U>
    {
        public MapPNBDDINCON4U(PNBDDINCON4U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Same 12-word template as the PNBDBIOCP8U map, although this module maps one output
            // instead of four.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            // Base setup first, then this module's items.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed: inputs at input indexes 0-3, diagnostics at 4-6, and the single output alone
            // at holding index 0.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                //holding
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // The output sits at 4 between the inputs and the diagnostics, which pushes the
                // diagnostics to 5-7 rather than the 4-6 used in Packed mode.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            }
        }
    }
}
