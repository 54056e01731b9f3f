/*
 * Maps the four signal inputs and three diagnostic signals of a PNSH2INDI424 module onto Modbus
 * input registers at fixed word offsets, adds no holding items, and uses the same layout in every
 * addressing mode. The constructor sets the template width to 20 words, and SetupMap runs the base
 * setup before appending these items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2INDI424 : GenericsModuleMap<PNSH2INDI424>
    {
        public MapPNSH2INDI424(PNSH2INDI424 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            this.MapTemplateWordLenght = 20;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Each input takes two words, so the offsets step by two (0, 2, 4, 6); the last
            // GetItem argument is the width and matches that step.
            AddInputRegisterItem(GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, this.Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(4, this.Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(6, this.Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

            // Diagnostics take one word each and follow directly after the inputs, at 8, 9 and 10.
            AddInputRegisterItem(GetItem(8, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(9, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(10, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            
        }

    }
}
