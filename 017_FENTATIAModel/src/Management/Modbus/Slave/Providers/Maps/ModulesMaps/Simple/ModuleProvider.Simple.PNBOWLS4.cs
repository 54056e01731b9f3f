/*
 * Builds the Modbus slave register map for a PNBOWLS4 module: four input-register items for
 * SignalInput1 to SignalInput4, and four holding-register items for SignalOutput1 to
 * SignalOutput4. The constructor sets the template word length to 10. SetupMap lets the base setup
 * complete and then adds these items, inputs first. The offsets follow the addressing mode chosen
 * at construction, which defaults to Packed.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    using Common.ModBus;
    using Core.Modules.Dupline.Simple;
    using Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Represents a map for a PNBOWLS4 module.
    /// </summary>
    internal class MapPNBOWLS4 : GenericsModuleMap<PNBOWLS4>
    {
        /// <summary>
        /// Prepares the class and needed properties.
        /// </summary>
        /// <param name="module">The module reference.</param>
        /// <param name="mode">The addressing mode.</param>
        public MapPNBOWLS4(PNBOWLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Runs after the base constructor, so any code there sees the earlier value.
            MapTemplateWordLenght = 10;
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        public override void SetupMap()
        {
            // SetupMapRev's items are added only after this base call returns.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        private void SetupMapRev()
        {
            // For example, in Packed mode SignalOutput3 goes to holding offset 2 and SignalInput3
            // to input offset 2. In the other mode SignalOutput3 is at 6, after inputs 0 to 3 and
            // outputs 4 and 5.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); //input
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1)); //holding
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Output offsets start at 4 here because offsets 0 to 3 are taken by the four
                // inputs in this mode.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
