/*
 * Maps this module type's temperature and humidity signals to two-word input registers at offsets
 * 0 and 2. Bus voltage and three diagnostics follow as one-word registers at 4 through 7. SetupMap
 * adds these after the base setup.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;



namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHSUTHD : GenericsModuleMap<PNSHSUTHD> {
        public MapPNSHSUTHD(PNSHSUTHD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The 12-word template length is fixed here, before SetupMap runs; the items below
            // fill only offsets 0 through 7.
            this.MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.SetupMapRev();

        }

        private void SetupMapRev() 
        {
            // Each offset is the previous offset plus its width, and the addressing mode is not
            // consulted, so inserting a signal means shifting all later offsets.
            this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1Temp, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInput2Hum, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(7, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }

 

    }
}
