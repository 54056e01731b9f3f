/*
 * Builds the Modbus map for a PNBSITEMANAU module. The base setup runs first, then four
 * input-register items are added, with no holding item and no dependence on the addressing mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBSITEMANAU : GenericsModuleMap<PNBSITEMANAU>
    {
        public MapPNBSITEMANAU(PNBSITEMANAU module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            MapTemplateWordLenght = 8;
        }

        #region Overrides of MapModule

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        #endregion

        private void SetupMapRev()
        {
            // SignalInput1 takes a width of 2 at offset 0, so the first diagnostic starts at 2 and
            // the other two follow at 3 and 4, one register each.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
