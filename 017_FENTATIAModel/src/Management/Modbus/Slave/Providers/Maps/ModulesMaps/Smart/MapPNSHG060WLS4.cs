/*
 * Lays out one PNSHG060WLS4 module in thirteen words. Four outputs are holding registers at 0 to
 * 3, four inputs are input registers at 4 to 7, temperature takes two words at 8 and 9, and three
 * diagnostics fill 10 to 12. The constructor sets the template size and passes the addressing mode
 * to the base. SetupMap runs the inherited setup before adding the items in offset order.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSHG060WLS4 module.
    /// </summary>
    internal class MapPNSHG060WLS4 : GenericsModuleMap<PNSHG060WLS4>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHG060WLS4(PNSHG060WLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // There are twelve signals, but temperature takes two words, so the last diagnostic at
            // 12 plus one word gives 13.
            MapTemplateWordLenght = 13;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // The inputs start at 4 because the four outputs already use 0 to 3.
            AddInputRegisterItem(GetItem(4, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // Temperature spans 8 and 9, so presence lands at 10 rather than 9.
            AddInputRegisterItem(GetItem(8, Module.SignalTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The quality index at 12 is the last word, which matches the template size.
            AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
