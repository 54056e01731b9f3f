/*
 * Builds the Modbus map for a PNBSPPIR90xU module, adding seven input-register items and one
 * holding-register item after the base setup. The first three inputs are taken by position from
 * the module's Input signal list rather than from named properties. VBus and three diagnostics
 * follow them. In both addressing modes the inputs use offsets 0 to 6, one register each. Only the
 * holding output moves with the mode, to 0 in Byte mode and to 7 in Packed mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System;
using Math = System.Math;

using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNBSPPIR90xU : GenericsModuleMap<PNBSPPIR90xU>
    {
        public MapPNBSPPIR90xU(PNBSPPIR90xU module, MemoryMaps.ModuleRegisterAddressingMode mode =
            MemoryMaps.ModuleRegisterAddressingMode.Packed) : base(
                module, mode)
        {
            // This is set after the base constructor has run. 12 is the word length declared for
            // this module's template.
            MapTemplateWordLenght = 12;
        }

        #region Overrides of MapModule

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        #endregion

        private void SetupMapRev()
        {
            // Both branches add the same input items at the same offsets. The addressing mode only
            // decides where the SignalOutput1 holding item lands.
            if (ModuleAddressMode == MemoryMaps.ModuleRegisterAddressingMode.Byte)
            {
                // The first three inputs are taken by position from the module's Input signal
                // list. That list must hold at least three entries, in this order. The `as` cast
                // yields null for any entry that is not a ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[Model.Common.SignalDirections.Input][0] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[Model.Common.SignalDirections.Input][1] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[Model.Common.SignalDirections.Input][2] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput3VBus, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Byte mode, holding items are numbered on their own, so the output starts at 0
                // even though the inputs already use 0.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, MemoryMaps.ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // Returning here stops the Packed items below from being added as well.
                return;
            }

            // Packed
            AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[Model.Common.SignalDirections.Input][0] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[Model.Common.SignalDirections.Input][1] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[Model.Common.SignalDirections.Input][2] as Core.ModuleSignal, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(3, Module.SignalInput3VBus, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, MemoryMaps.ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            // In Packed mode, input and holding items share one offset sequence. The output
            // therefore follows the last input at 6 and takes offset 7.
            AddHoldingRegisterItem(GetItem(7, Module.SignalOutput1, MemoryMaps.ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
        }
    }
}
