/*
 * Builds the Modbus register layout for one PNSHE5XLS4TH module on top of the generic module map.
 * It adds each module signal as an input-register item or a holding-register item. The constructor
 * sets a 20-word template and passes the addressing mode to the base. SetupMap runs the base setup
 * first and then SetupMapRev, which picks one of two layouts from ModuleAddressMode. In packed
 * mode the input and holding tables each count from offset 0. Otherwise all items share one offset
 * sequence, and the outputs sit between the analog values and the diagnostics.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

    using Module = FENTATIA.Model.Core.Modules.Dupline.Smart.PNSHE5XLS4TH;

    /// <summary>
    /// Mapa modulu PNSHE5XLS4TH
    /// </summary>
    internal class MapPNSHE5XLS4TH : GenericsModuleMap<Module>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="module">Modul</param>
        /// <param name="mode">Mod Addressing</param>
        public MapPNSHE5XLS4TH(Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Sets the template to 20 words. In the non-packed layout the highest offset used is
            // 14, so offsets 15 to 19 get no item here.
            MapTemplateWordLenght = 20;
        }

        /// <summary>
        /// Nastaveni mapy
        /// </summary>
        public override void SetupMap()
        {
            // The base setup must run before this class adds its items, so the order of these two
            // calls matters.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Nastaveni mapy aktualni revize
        /// </summary>
        private void SetupMapRev()
        {
            // Both branches map the same signals and differ only in offsets, so a change to one
            // signal must be made in both branches.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Humidity and temperature take two words each, which is why the next item starts
                // at 6 and the diagnostics at 8. Changing a width shifts every later offset.
                AddInputRegisterItem(GetItem(4, Module.SignalInput5Humidity, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput6Temperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                
                // The holding table is counted on its own here, so the outputs reuse offsets 0 to
                // 3 that the inputs also use.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The inputs keep the same offsets 0 to 7 as in the packed branch.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalInput5Humidity, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput6Temperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                
                // With one shared sequence, the outputs take 8 to 11, right after the two-word
                // temperature that ends at 7.
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                
                // The diagnostics move past the outputs to 12, 13 and 14, so no offset is used by
                // both tables.
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(13, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(14, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
