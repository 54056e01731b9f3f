/*
 * Builds the Modbus slave register layout for one PNSHSDP90L module by placing its signals at
 * fixed word offsets. The constructor stores the addressing mode and sets a 16-word template
 * length. SetupMap runs the base setup first and then adds this module's items. Four signals are
 * taken by position from the module's input list, followed by a bus-voltage reading and three
 * diagnostics. The addressing mode decides where the single output goes: into its own holding
 * numbering in packed mode, or between the input offsets otherwise.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    ///     MapPNSHSDP90L class is a map for PNSHSDP90L module
    /// </summary>
    internal class MapPNSHSDP90L : GenericsModuleMap<PNSHSDP90L>
    {
        /// <summary>
        ///     MapPNSHSDP90L constructor
        /// </summary>
        /// <param name="module">the PNSHSDP90L instance</param>
        public MapPNSHSDP90L(PNSHSDP90L module,
            ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Template length in words for this module. The highest offset used below is 9, in the
            // non-packed layout, so every item falls inside these 16 words.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        ///     Setup the map
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before SetupMapRev, so the items added here come after whatever
            // the base prepares.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Each item's offset is the previous offset plus the previous length. The third input is
        /// two words long, so it covers offsets 2 and 3, and the next item starts at 4.
        /// </summary>
        private void SetupMapRev()
        {
            // In packed mode, input and holding items are numbered separately. The output
            // therefore starts at holding offset 0, while the diagnostics fill input offsets 6 to
            // 8.
            if(ModuleAddressMode == ModuleRegisterAddressingMode.Packed) { 
                // The signals are picked by index from the input list, so that list is expected to
                // hold at least four entries. The as-cast yields null for any entry that is not a
                // ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // This is the only two-word item in the map, which is why the fourth input sits at
                // offset 4 and not 3.
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The output is mapped as a holding item with the holding-register read code.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            } else
            {
                // In this mode all items share one offset sequence. The output takes offset 6,
                // which pushes the three diagnostics to 7, 8 and 9.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Placed between the bus voltage at offset 5 and the diagnostics, so no input item
                // reuses offset 6.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
