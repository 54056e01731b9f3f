/*
 * Publishes a PNB4XPIR90U module's signals as Modbus register items: four inputs, three
 * diagnostics and one output. The first three inputs are taken by position from the module's
 * provided input signals, while the fourth input, the output and the diagnostics come from named
 * properties. SetupMap runs the base setup before adding these items. The addressing mode decides
 * whether input and holding items count offsets separately from zero or share one sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using ModulePNB4XPIR90U = FENTATIA.Model.Core.Modules.Dupline.Smart.PNB4XPIR90U;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    class MapPNB4XPIR90U : GenericsModuleMap<ModulePNB4XPIR90U>
    {
        public MapPNB4XPIR90U(ModulePNB4XPIR90U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // 12 is above the highest offset either layout uses, which is 7 in the non-packed
            // layout.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// The base setup must finish before the module items are added.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //Input
                // (object) is necessary. Otherwise,Module.ProvidedSignals[SignalDirections.Input][0] is casted to ISignals.
                // as->null
                AddInputRegisterItem(GetItem(0, (object)Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Positions 0 to 2 of the provided input list map to offsets 0 to 2, so that list
                // needs at least three entries.
                AddInputRegisterItem(GetItem(1, (object)Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, (object)Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The fourth input comes from a named property and sits right after the three
                // positional inputs.
                AddInputRegisterItem(GetItem(3, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //Holding
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Non-packed layout shares one offset run: inputs at 0 to 3, the single output at
                // 4, and diagnostics at 5 to 7.
                AddInputRegisterItem(GetItem(0, (object)Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, (object)Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, (object)Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Because the output sits between the inputs and the diagnostics, the diagnostics
                // move from 4 to 6 in packed mode to 5 to 7 here.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
