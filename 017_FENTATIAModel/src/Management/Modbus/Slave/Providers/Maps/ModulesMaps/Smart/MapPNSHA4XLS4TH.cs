/*
 * Lays out one PNSHA4XLS4TH module in fifteen words. Four outputs are holding registers at offsets
 * 0 to 3, and four inputs are input registers at 4 to 7. Humidity and temperature follow as
 * two-word input items, and three diagnostics finish at 12 to 14. The constructor sets the
 * template size and passes the addressing mode to the base, and SetupMap runs the inherited setup
 * before adding the items in offset order.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSHA4XLS4TH module.
    /// </summary>
    internal class MapPNSHA4XLS4TH : GenericsModuleMap<PNSHA4XLS4TH>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHA4XLS4TH(PNSHA4XLS4TH module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // There are thirteen signals, but humidity and temperature take two words each, so the
            // last diagnostic at 14 plus one word gives 15.
            MapTemplateWordLenght = 15;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (outputs, inputs, diagnostics), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // The input items start at 4 because the four holding items already use 0 to 3.
            AddInputRegisterItem(GetItem(4, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Humidity takes two words, 8 and 9, so temperature starts at 10; the gap shows that
            // the last argument is the word count.
            AddInputRegisterItem(GetItem(8, Module.SignalInput5Humidity, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // Temperature likewise fills 10 and 11, moving the first diagnostic to 12.
            AddInputRegisterItem(GetItem(10, Module.SignalInput6Temperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(13, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(14, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
