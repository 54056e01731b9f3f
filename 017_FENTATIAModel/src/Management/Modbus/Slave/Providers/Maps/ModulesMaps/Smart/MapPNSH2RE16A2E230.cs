/*
 * Builds the Modbus register layout of a PNSH2RE16A2E230 module: eight analogue measurements and
 * six diagnostics as input registers, and two outputs as holding registers. The constructor fixes
 * the template width at 46 words. SetupMap runs the base setup and then SetupMapRev, which picks
 * one of two layouts from ModuleAddressMode. In Packed mode, input and holding offsets are counted
 * separately, each starting from 0. In the other mode, one numbering runs across both register
 * kinds, so the outputs and diagnostics are placed one after another.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2RE16A2E230 : GenericsModuleMap<PNSH2RE16A2E230>
    {
        public MapPNSH2RE16A2E230(PNSH2RE16A2E230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Width in words reserved for this module; the highest offset either layout uses is
            // 33.
            this.MapTemplateWordLenght = 46;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // ModuleAddressMode alone decides the layout, and the constructor defaults it to
            // Packed when no mode is passed.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //Input
                AddInputRegisterItem(GetItem(0, this.Module.SignalInput1AnalogueWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(4, this.Module.SignalInput2AnalogueWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, this.Module.SignalInput3AnalogueW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, this.Module.SignalInput4AnalogueVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, this.Module.SignalInput5AnalogueVAr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(20, this.Module.SignalInput6AnalogueA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, this.Module.SignalInput7AnalogueV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, this.Module.SignalInput8AnaloguePF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // The six diagnostics follow directly at offsets 26 to 31, one word each.
                AddInputRegisterItem(GetItem(26, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(27, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(28, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(29, this.Module.SignalDiagnostic4OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(30, this.Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(31, this.Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //Holding
                AddHoldingRegisterItem(GetItem(0, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                //Input
                AddInputRegisterItem(GetItem(0, this.Module.SignalInput1AnalogueWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(4, this.Module.SignalInput2AnalogueWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, this.Module.SignalInput3AnalogueW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, this.Module.SignalInput4AnalogueVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, this.Module.SignalInput5AnalogueVAr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(20, this.Module.SignalInput6AnalogueA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, this.Module.SignalInput7AnalogueV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, this.Module.SignalInput8AnaloguePF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                //Holding
                AddHoldingRegisterItem(GetItem(26, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(27, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // For example, Presence sits at 26 in Packed mode but at 28 here, two words later,
                // because of the two outputs placed before it.
                AddInputRegisterItem(GetItem(28, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(29, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(30, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(31, this.Module.SignalDiagnostic4OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(32, this.Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(33, this.Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
