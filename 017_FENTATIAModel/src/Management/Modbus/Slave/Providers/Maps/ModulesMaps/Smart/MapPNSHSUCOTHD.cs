/*
 * Lays out one PNSHSUCOTHD module in nine words of input registers, with no holding registers. CO2
 * and temperature take two words each, humidity and bus voltage take one each, and three
 * diagnostics finish the list. The constructor sets the template size and passes the addressing
 * mode to the base, and SetupMap adds the items after the inherited setup.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Register map for the PNSHSUCOTHD module.
    /// </summary>
    internal class MapPNSHSUCOTHD : GenericsModuleMap<PNSHSUCOTHD>
    {
        /// <summary>
        /// Callers that leave out the mode get Packed, which goes to the base unchanged.
        /// </summary>
        public MapPNSHSUCOTHD(PNSHSUCOTHD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // There are seven signals, but two of them take two words, so the last diagnostic at 8
            // plus one word gives 9.
            MapTemplateWordLenght = 9;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1Co2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            // CO2 spans 0 and 1, so temperature starts at 2, and its own two words push humidity
            // to 4.
            AddInputRegisterItem(GetItem(2, Module.SignalInput2Temp, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(4, Module.SignalInput3Hum, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The diagnostics follow the bus voltage at 5, taking 6 to 8.
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
