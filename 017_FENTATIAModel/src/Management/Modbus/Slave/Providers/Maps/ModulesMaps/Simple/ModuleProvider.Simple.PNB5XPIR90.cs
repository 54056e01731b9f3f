/*
 * Builds the Modbus slave register map for a PNB5XPIR90 module: one input-register item for the
 * module's first provided input signal and two holding-register items for its two output signals.
 * The constructor sets the template word length to 6. SetupMap runs the base setup first and then
 * adds these items, with offsets chosen by the addressing mode.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    using Common.ModBus;
    using Core.Modules.Dupline.Simple;
    using Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Represents a map for a PNB5XPIR90 module.
    /// </summary>
    internal class MapPNB5XPIR90 : GenericsModuleMap<PNB5XPIR90>
    {
        /// <summary>
        /// Prepares the class and needed properties.
        /// </summary>
        /// <param name="module">The module reference.</param>
        /// <param name="mode">The addressing mode.</param>
        public MapPNB5XPIR90(PNB5XPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so these items come after anything the base setup adds.
            SetupMapRev();
        }

        /// <summary>
        /// Setups the module memory map.
        /// </summary>
        private void SetupMapRev()
        {
            // For example, Packed places the input at input offset 0 and the outputs at holding
            // offsets 0 and 1. The other mode keeps a single running count, which gives offsets 0,
            // 1 and 2.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Reading ProvidedSignals at index 0 assumes the input list is not empty. The as
                // cast yields null, without an exception, when the element is not a
                // Core.ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); //input
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1)); //holding
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
