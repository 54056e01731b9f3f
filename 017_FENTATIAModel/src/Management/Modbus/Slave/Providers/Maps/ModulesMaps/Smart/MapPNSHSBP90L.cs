/*
 * Lays out the signals of one PNSHSBP90L module as Modbus registers on a 16-word template.
 * SetupMap runs the base setup and then adds items whose offsets depend on the addressing mode
 * chosen at construction, which is Packed by default. The first four input items are taken by
 * position from the module's input signal list rather than from named properties. Both layouts map
 * the same nine signals, eight input registers and one holding register, and differ only in where
 * the holding item and the diagnostics sit.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    class MapPNSHSBP90L : GenericsModuleMap<PNSHSBP90L>
    {
        public MapPNSHSBP90L(PNSHSBP90L module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 16;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        void SetupMapRev()
        {
            // In Packed mode, input and holding registers are numbered separately, so the holding
            // item starts again at 0. In the other mode, both kinds share one run of offsets
            // without overlapping.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {                
                // Positions 0 to 3 of the input signal list are used, so the list is assumed to
                // hold at least four entries. The `as` cast yields null for any entry that is not
                // a ModuleSignal. Position 2 spans 2 registers, which moves position 3 to offset
                // 4.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // SignalOutput1 becomes holding register 0. This does not clash with input offset
                // 0, because the two register kinds are numbered apart in this mode.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));                

                // SignalOutput1 takes offset 6, between SignalInput3VBus at 5 and the diagnostics.
                // The diagnostics therefore move to 7, 8 and 9, where in Packed mode they sit at
                // 6, 7 and 8.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            }
        }
    }
}
