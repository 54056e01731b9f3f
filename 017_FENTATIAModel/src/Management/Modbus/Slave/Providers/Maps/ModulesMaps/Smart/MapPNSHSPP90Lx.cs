/*
 * Builds the Modbus slave register layout for one PNSHSPP90Lx module by placing its signals at
 * fixed word offsets. The layout is the same as for the other 16-word modules in this folder. The
 * constructor stores the addressing mode and the template length. SetupMap runs the base setup
 * before this module's items. Four positional input signals come first, then a bus-voltage reading
 * and three diagnostics. The addressing mode decides whether the single output gets its own
 * holding numbering starting at 0, or takes offset 6 in the shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    ///     MapPNSHSPP90Lx class is a map for PNSHSPP90Lx module
    /// </summary>
    internal class MapPNSHSPP90Lx : GenericsModuleMap<PNSHSPP90Lx>
    {
        /// <summary>
        ///     MapPNSHSPP90Lx constructor
        /// </summary>
        /// <param name="module">the PNSHSPP90Lx instance</param>
        public MapPNSHSPP90Lx(PNSHSPP90Lx module,
            ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Template length in words. The layouts below reach offset 9 at most, leaving room
            // within these 16 words.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        ///     Setup the map
        /// </summary>
        public override void SetupMap()
        {
            // The base setup has to come first; SetupMapRev only adds items on top of it.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Offsets are not computed; they are written out by hand. Any change to an item's length
        /// means the offsets of the items after it must be shifted by the same amount.
        /// </summary>
        private void SetupMapRev()
        {
            // Packed mode keeps input and holding offsets independent. Input items run from 0 to 8
            // and the output sits alone at holding offset 0.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The four input signals are taken by position from the input list, so its order
                // decides which reading lands at which offset. The as-cast yields null for an
                // entry that is not a ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Offset 1 follows the one-word item at 0.
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // A two-word item covering offsets 2 and 3, so the next input begins at 4.
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The bus voltage follows the four positional inputs at offset 5.
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                // The one holding item, read with the holding-register code. In packed mode it
                // does not take an input offset.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding,
                    ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In this mode the same positional indexes apply, so the input list is again
                // expected to hold at least four entries.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal,
                    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                // The output occupies offset 6 in the shared sequence, so the diagnostics below
                // start at 7 instead of 6.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding,
                    ModbusFunctionCode.ReadHoldingRegister, 1));
                // Diagnostics end at offset 9 here, against 8 in packed mode, because of the
                // output inserted before them.
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                    ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
