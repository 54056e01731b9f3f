/*
 * Builds the Modbus map for a PNSH2D500WE230 module. After the base setup it adds eight measured
 * values and ten diagnostics as input-register items. There is no holding item, and the layout is
 * the same for either addressing mode. Each offset advances by the previous item's width, given as
 * the last argument, so the items lie back to back with no gaps or overlaps.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSH2D500WE230 : GenericsModuleMap<PNSH2D500WE230>
    {
        public MapPNSH2D500WE230(PNSH2D500WE230 module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            // This is set after the base constructor has run. 48 is the declared template word
            // length, and the items below reach only offset 35.
            MapTemplateWordLenght = 48;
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
            // The five energy and power values take a width of 4 each. Wh is at 0, Wdmd at 4, W at
            // 8, VA at 12 and VAr at 16, so this group ends just before 20.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1AnalogueWh, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(4, Module.SignalInput2AnalogueWdmd, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(8, Module.SignalInput3AnalogueW, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(12, Module.SignalInput4AnalogueVA, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(16, Module.SignalInput5AnalogueVAr, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            // Current, voltage and power factor take a width of 2 each, at offsets 20, 22 and 24.
            // The diagnostics therefore begin at 26.
            AddInputRegisterItem(GetItem(20, Module.SignalInput6AnalogueA, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(22, Module.SignalInput7AnalogueV, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(24, Module.SignalInput8AnaloguePF, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // The ten diagnostics follow at one register each, from Presence at 26 to ShortCircuit
            // at 35. Because the offsets are written out by hand, widening any earlier item means
            // moving every offset after it, or the items would overlap.
            AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4OverLoad, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic5OverVoltage, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic6OverTemperature, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(32, Module.SignalDiagnostic7HwError, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(33, Module.SignalDiagnostic8OverPeak, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(34, Module.SignalDiagnostic9LoadNotPresent, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(35, Module.SignalDiagnostic10ShortCircuit, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
