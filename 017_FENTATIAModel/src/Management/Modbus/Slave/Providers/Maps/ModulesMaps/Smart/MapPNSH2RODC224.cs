/*
 * Registers the three diagnostic signals of a PNSH2RODC224 module as one-word input registers at
 * offsets 0, 1 and 2. It adds no holding items and does not branch on the addressing mode, so
 * every mode yields the same layout. The constructor sets a 4-word template, and SetupMap runs the
 * base setup before adding these items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2RODC224 : GenericsModuleMap<PNSH2RODC224>
    {
        public MapPNSH2RODC224(PNSH2RODC224 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            this.MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {

            AddInputRegisterItem(GetItem(0, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

        }

    }
}
