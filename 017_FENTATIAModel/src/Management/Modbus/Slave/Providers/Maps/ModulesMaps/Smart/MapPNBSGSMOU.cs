/*
 * Builds the Modbus register map for a PNBSGSMOU module by turning its signals into input-register
 * and holding-register items. The constructor stores the module and the addressing mode, which
 * defaults to Packed, and sets the template word length. SetupMap then lets the base class prepare
 * the map before SetupMapRev adds this module's items. The layout depends on the addressing mode.
 * Byte mode numbers input and holding items separately, each starting from 0. Packed mode puts
 * every item on one running offset, with the siren output placed between the two inputs and the
 * diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBSGSMOU : GenericsModuleMap<PNBSGSMOU>
    {
        public MapPNBSGSMOU(PNBSGSMOU module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            // This is assigned after the base constructor has run, so any code in that constructor
            // still sees the earlier value. 22 is the word length this map declares for the
            // module's template.
            MapTemplateWordLenght = 22;
        }

        #region Overrides of MapModule

        public override void SetupMap()
        {
            // The base setup runs first, so the items added below come after whatever it prepares.
            base.SetupMap();

            SetupMapRev();
        }

        #endregion

        private void SetupMapRev()
        {
            // Byte mode adds nine input items at offsets 0 to 8, one register each. It also adds
            // the siren output as holding item 0, numbered on its own.
            if (ModuleAddressMode == MemoryMaps.ModuleRegisterAddressingMode.Byte)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Alarm, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2VBus, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic4BatteryLow, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic5BatteryNotPresent, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic6Dirty, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic7HwError, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1Siren, MemoryMaps.ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // Returning here stops the Packed layout below from adding the same signals a
                // second time.
                return;
            }

            // Packed
            AddInputRegisterItem(GetItem(0, Module.SignalInput1Alarm, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.SignalInput2VBus, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            // In Packed mode the siren output takes offset 2, so each diagnostic sits one place
            // later than in Byte mode. For example, Presence moves from 2 to 3 and HwError moves
            // from 8 to 9.
            AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1Siren, MemoryMaps.ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic4BatteryLow, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic5BatteryNotPresent, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic6Dirty, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic7HwError, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
