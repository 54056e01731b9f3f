/*
 * Lays out the Modbus registers of a PNSH2RE16A4 module: Signal1VBus and three diagnostics as
 * input registers, and four outputs as holding registers. The constructor sets a 10-word template.
 * SetupMap runs the base setup first and then SetupMapRev, which chooses the layout from
 * ModuleAddressMode. Packed mode numbers input and holding items separately from 0, while the
 * other mode gives every item its own offset in one shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2RE16A4 : GenericsModuleMap<PNSH2RE16A4>
    {
        public MapPNSH2RE16A4(PNSH2RE16A4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The shared-numbering layout ends at offset 7, inside these 10 words.
            this.MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }


        private void SetupMapRev()
        {
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //Input
                AddInputRegisterItem(GetItem(0, this.Module.Signal1VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //Holding
                AddHoldingRegisterItem(GetItem(0, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, this.Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, this.Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                //Input
                AddInputRegisterItem(GetItem(0, this.Module.Signal1VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //Holding
                AddHoldingRegisterItem(GetItem(1, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, this.Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, this.Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));



                AddInputRegisterItem(GetItem(5, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
