/*
 * Lays out one PNSHJWD200WE115 module in thirty words. Three one-word holding registers come
 * first, then the energy, voltage, current, power and demand readings as multi-word input items,
 * then eleven one-word diagnostics. The constructor sets the template size and passes the
 * addressing mode to the base, and SetupMap runs the inherited setup before adding the items in
 * offset order, so each offset is the previous one plus that item's word count.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    /// <summary>
    /// Register map for the PNSHJWD200WE115 module.
    /// </summary>
    internal class MapPNSHJWD200WE115 : GenericsModuleMap<PNSHJWD200WE115>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHJWD200WE115(PNSHJWD200WE115 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Three words of holding items, 4 + 2 + 2 + 4 + 4 = 16 words of readings and eleven
            // diagnostics give 3 + 16 + 11 = 30.
            MapTemplateWordLenght = 30;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (outputs, inputs, diagnostics), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1Virtual, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // The hidden feedback item sits between the two output items, at 1.
            AddHoldingRegisterItem(GetItem(1, Module.SignalHiddenFeedback, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1Iglass, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // The energy reading takes four words, 3 to 6, so voltage starts at 7.
            AddInputRegisterItem(GetItem(3, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(7, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // Voltage and current take two words each, 7–8 and 9–10, which places power at 11.
            AddInputRegisterItem(GetItem(9, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // Power and demand take four words each, 11–14 and 15–18, so the diagnostics start at
            // 19.
            AddInputRegisterItem(GetItem(11, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(15, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(19, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(20, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(21, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The sub-master quality index at 22 is the first diagnostic past the three common to
            // the other maps, and the rest run on to 29.
            AddInputRegisterItem(GetItem(22, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(23, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(24, Module.SignalDiagnostic6OverVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(25, Module.SignalDiagnostic7OverTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic8HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic9OverPeak, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic10LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic11ShortCircuit, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
