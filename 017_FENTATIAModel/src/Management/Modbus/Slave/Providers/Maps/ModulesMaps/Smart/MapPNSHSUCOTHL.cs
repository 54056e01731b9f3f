/*
 * Maps a fixed set of this module type's signals onto input registers at hard-coded offsets. CO2,
 * temperature and humidity take two words each, followed by bus voltage and three diagnostic
 * values at one word each. SetupMap runs the base setup before adding these items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;



namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSHSUCOTHL : GenericsModuleMap<PNSHSUCOTHL> {
        public MapPNSHSUCOTHL(PNSHSUCOTHL module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The 16-word template length is set here, before SetupMap runs, and is not derived
            // from the items, which occupy offsets 0 through 9.
            this.MapTemplateWordLenght = 16;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.SetupMapRev();

        }

        private void SetupMapRev() 
        {
            // Offsets are written by hand and ignore the addressing mode; each start equals the
            // previous start plus its width, so changing one width means shifting every later
            // offset.
            this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1Co2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInput2Temp, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInput2Hum, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(7, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            this.AddInputRegisterItem(this.GetItem(9, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));


        }

 

    }
}
