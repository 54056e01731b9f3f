/*
 * Builds the Modbus register layout for one PNSHE5XP90L module with a 16-word template. SetupMap
 * runs the base setup and then SetupMapRev. SetupMapRev maps four inputs taken by position, the
 * SignalInput3VBus value and three diagnostics to input items, and the output to a holding item.
 * When ModuleAddressMode is packed, the holding table starts at its own offset 0. Otherwise the
 * output shares the offset sequence at 6 and pushes the diagnostics up by one.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using Module = FENTATIA.Model.Core.Modules.Dupline.Smart.PNSHE5XP90L;

    /// <summary>
    /// Mapa modulu PNSHE5XP90L
    /// </summary>
    internal class MapPNSHE5XP90L : GenericsModuleMap<Module>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="module">Modul</param>
        /// <param name="mode">Mod Addressing</param>
        public MapPNSHE5XP90L(Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Sixteen words of template. The non-packed layout reaches offset 9.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        /// Nastaveni mapy
        /// </summary>
        public override void SetupMap()
        {
            // The base setup must run first, before the module items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Nastaveni mapy aktualni revize
        /// </summary>
        private void SetupMapRev()
        {
            // The input offsets 0 to 5 are the same in both branches. Only the output and the
            // diagnostics move.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Each input is picked by index from the module's input signals, so the collection
                // order fixes the register order. The `as` cast returns null for an entry that is
                // not a ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][1] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Two words wide, covering 2 and 3, which is why the next input is at 4.
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][2] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][3] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The VBus item comes after the four inputs, at 5.
                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Packed mode puts the diagnostics right after VBus, at 6 to 8.
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The holding table is counted separately here, so the output sits at 0.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Same input offsets as the packed branch.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][1] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][2] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][3] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In the shared sequence the output takes 6, between VBus and the diagnostics.
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // The diagnostics start at 7 so no offset is used by both the output and an input
                // item.
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
