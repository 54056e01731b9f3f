/*
 * Builds the register map of the PNSH2SSTRI424 module: three diagnostic signals become input
 * registers and four relay outputs become holding registers. SetupMap runs the base setup first,
 * then SetupMapRev picks a layout from the addressing mode given at construction. In Packed mode,
 * input and holding offsets each start at 0. In any other mode they share one offset sequence,
 * with relays at 0–3 and diagnostics at 4–6, so no offset is used twice.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2SSTRI424 : GenericsModuleMap<PNSH2SSTRI424>
    {
        public MapPNSH2SSTRI424(PNSH2SSTRI424 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Ten words are reserved per module, while the highest offset either layout uses is 6.
            this.MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Only Packed is tested here, so every other addressing mode takes the else branch.
            if(this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //Input
                AddInputRegisterItem(GetItem(0, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //Holding
                AddHoldingRegisterItem(GetItem(0, this.Module.SignalOutput1Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, this.Module.SignalOutput2Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, this.Module.SignalOutput3Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, this.Module.SignalOutput4Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {

                //Holding
                AddHoldingRegisterItem(GetItem(0, this.Module.SignalOutput1Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, this.Module.SignalOutput2Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, this.Module.SignalOutput3Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, this.Module.SignalOutput4Rele, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // The diagnostics move up to 4–6, after the four relay words, instead of
                // restarting at 0 as in Packed mode.
                AddInputRegisterItem(GetItem(4, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            }
        }
    }
}
