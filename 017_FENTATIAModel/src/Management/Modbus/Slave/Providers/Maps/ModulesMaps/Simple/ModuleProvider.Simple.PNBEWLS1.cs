namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    using Common.ModBus;
    using Core.Modules.Dupline.Simple;
    using Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Represents a map for a PNBEWLS1 module.
    /// </summary>
    internal class MapPNBEWLS1 : GenericsModuleMap<PNBEWLS1>
    {
        /// <summary>
        /// Prepares the class and needed properties.
        /// </summary>
        /// <param name="module">The module reference.</param>
        /// <param name="mode">The addressing mode.</param>
        public MapPNBEWLS1(PNBEWLS1 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Four words are reserved; the sequential layout needs only offsets 0 and 1.
            MapTemplateWordLenght = 4;
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs first so the block it prepares exists before the registers below
            // are added to it.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        private void SetupMapRev()
        {
            // Packed mode puts both the input and the output at offset 0 of their own register
            // type.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); //input
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1)); //holding
            }
            else
            {
                // Without packing the output follows the input, so it moves to offset 1.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
