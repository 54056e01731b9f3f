/*
 * Builds the Modbus slave register layout for one PNSHSQP360L module by placing its signals at
 * fixed word offsets. Unlike the input-based maps, the first four items come by position from the
 * module's Output list. They are still added as input-register items read with the input-register
 * code. The constructor stores the addressing mode and a 16-word template length. SetupMap runs
 * the base setup and then this module's items. The addressing mode decides whether the single
 * output signal has its own holding numbering or takes offset 6 in a shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    ///     MapPNSHSQP360L class is a map for PNSHSQP360L module
    /// </summary>
    internal class MapPNSHSQP360L : GenericsModuleMap<PNSHSQP360L>
    {
        /// <summary>
        ///     MapPNSHSQP360L constructor
        /// </summary>
        /// <param name="module">the PNSHSQP360L instance</param>
        public MapPNSHSQP360L(PNSHSQP360L module,
            ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Template length in words. Offsets below reach 9 at most, within these 16 words.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        ///     Setup the map
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs first, and the module-specific items are added afterwards.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Offsets are fixed by hand. Each one equals the previous offset plus that item's length.
        /// </summary>
        private void SetupMapRev()
        {
            // Packed mode numbers input and holding items separately. Input items fill 0 to 8 and
            // the output starts at holding offset 0.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Signals are taken by index from the Output direction list, which is expected to
                // hold at least four entries. The as-cast gives null for any entry that is not a
                // ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Two words long, covering offsets 2 and 3, so the fourth positional signal starts
                // at 4.
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The bus voltage sits at offset 5, right after the positional signals.
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                // The single holding item, separate from the Output-list signals above, which are
                // exposed as input registers.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding,
                    ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // This mode uses the same four positional Output-list signals at the same offsets
                // as packed mode.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                // In the shared sequence the output takes offset 6, placed between the bus voltage
                // and the diagnostics.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding,
                    ModbusFunctionCode.ReadHoldingRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                // The last diagnostic lands at 9 here, one higher than in packed mode, because of
                // the output at 6.
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
