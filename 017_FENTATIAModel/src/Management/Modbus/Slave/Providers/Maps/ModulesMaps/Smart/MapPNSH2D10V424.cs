/*
 * Builds the Modbus map for a PNSH2D10V424 module. After the base setup it maps only the three
 * diagnostic signals, as input-register items at offsets 0, 1 and 2, one register each, whatever
 * the addressing mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2D10V424 : GenericsModuleMap<PNSH2D10V424>
    {
        public MapPNSH2D10V424(PNSH2D10V424 module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            // This is set after the base constructor returns. 16 is the template word length this
            // map declares, which is more than the three registers mapped below.
            MapTemplateWordLenght = 16;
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
            AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
