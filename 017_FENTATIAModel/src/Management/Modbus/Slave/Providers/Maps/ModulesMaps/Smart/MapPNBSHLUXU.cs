/*
 * Builds the Modbus map for a PNBSHLUXU module. After the base setup it adds five input-register
 * items and no holding item, and the layout is the same in either addressing mode because the mode
 * is never checked.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBSHLUXU : GenericsModuleMap<PNBSHLUXU>
    {
        public MapPNBSHLUXU(PNBSHLUXU module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            MapTemplateWordLenght = 10;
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
            // The luxmeter value gets a width of 2, and the offsets advance by that width. It sits
            // at 0, so VBus follows at 2 and the three diagnostics sit at 3, 4 and 5.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1Luxmeter, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2VBus, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
