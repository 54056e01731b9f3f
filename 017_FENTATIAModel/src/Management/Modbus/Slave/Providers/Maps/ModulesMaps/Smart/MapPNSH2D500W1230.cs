/*
 * Builds the Modbus map for a PNSH2D500W1230 module. After the base setup it adds ten diagnostic
 * signals as input-register items, one register each. There is no holding item, and the layout is
 * the same for either addressing mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2D500W1230 : GenericsModuleMap<PNSH2D500W1230>
    {
        public MapPNSH2D500W1230(PNSH2D500W1230 module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            // This is set after the base constructor has run, so that constructor does not see the
            // value 12.
            MapTemplateWordLenght = 12;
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
            // The offsets start at 16 rather than 0 and run consecutively: Presence is at 16,
            // Configuration at 17, and so on through ShortCircuit at 25.
            AddInputRegisterItem(GetItem(16, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(17, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(18, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // From OverLoad onward, the order matches the PNSH2D500WE230 map, where the same seven
            // diagnostics sit at offsets 29 to 35.
            AddInputRegisterItem(GetItem(19, Module.SignalDiagnostic4OverLoad, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(20, Module.SignalDiagnostic5OverVoltage, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(21, Module.SignalDiagnostic6OverTemperature, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(22, Module.SignalDiagnostic7HwError, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(23, Module.SignalDiagnostic8OverPeak, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(24, Module.SignalDiagnostic9LoadNotPresent, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(25, Module.SignalDiagnostic10ShortCircuit, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
