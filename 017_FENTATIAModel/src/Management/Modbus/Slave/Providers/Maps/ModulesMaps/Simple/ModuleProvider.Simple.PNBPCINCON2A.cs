/*
 * Builds the Modbus slave register map for a PNBPCINCON2A module: two input-register items for
 * SignalInput1 and SignalInput2, and three holding-register items for SignalOutput1 to
 * SignalOutput3. The constructor sets the template word length to 8. SetupMap calls the base setup
 * first and then adds these five items, inputs before outputs. The addressing mode decides whether
 * holding offsets restart at 0 or follow the inputs.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    using Common.ModBus;
    using Core.Modules.Dupline.Simple;
    using Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Represents a map for a PNBPCINCON2A module.
    /// </summary>
    internal class MapPNBPCINCON2A : GenericsModuleMap<PNBPCINCON2A>
    {
        /// <summary>
        /// Prepares the class and needed properties.
        /// </summary>
        /// <param name="module">The module reference.</param>
        /// <param name="mode">The addressing mode.</param>
        public MapPNBPCINCON2A(PNBPCINCON2A module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Assigned after base(module, mode) has run, so code in the base constructor sees the
            // earlier value.
            MapTemplateWordLenght = 8;
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        public override void SetupMap()
        {
            // Runs before SetupMapRev, so the base setup is complete when the items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        private void SetupMapRev()
        {
            // Packed numbers each register kind from 0: inputs at 0 and 1, and outputs at 0, 1 and
            // 2. Otherwise one count covers all five items, placing the outputs at 2, 3 and 4.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); //input
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1)); //holding
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The outputs begin at 2 because the two inputs above take offsets 0 and 1 in this
                // mode.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
