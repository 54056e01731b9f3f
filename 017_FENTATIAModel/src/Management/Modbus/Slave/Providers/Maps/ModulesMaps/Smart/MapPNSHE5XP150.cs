/*
 * Builds the Modbus register layout for one PNSHE5XP150 module with a 12-word template. SetupMap
 * runs the base setup and then SetupMapRev, which reads ModuleAddressMode to choose between two
 * offset schemes. In packed mode the seven input items fill offsets 0 to 6 and the single output
 * starts the holding table at 0. Otherwise one shared sequence places the output at 4, between
 * VBus and the diagnostics.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

    using Module = FENTATIA.Model.Core.Modules.Dupline.Smart.PNSHE5XP150;

    /// <summary>
    /// Mapa modulu PNSHE5XP150
    /// </summary>
    internal class MapPNSHE5XP150 : GenericsModuleMap<Module>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="module">Modul</param>
        /// <param name="mode">Mod Addressing</param>
        public MapPNSHE5XP150(Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Twelve words of template. The highest offset used is 7, in the non-packed layout.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// Nastaveni mapy
        /// </summary>
        public override void SetupMap()
        {
            // The base setup has to come first, before the module items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Nastaveni mapy aktualni revize
        /// </summary>
        private void SetupMapRev()
        {
            // Only the positions of the output and the diagnostics differ between the branches, so
            // both branches must be kept in step.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The first three inputs are taken by position from the module's input signals.
                // Their order in that collection decides which register each one lands in. The
                // `as` cast yields null for an entry that is not a ModuleSignal.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][1] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][2] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // VBus follows the three inputs as a one-word item at 3.
                AddInputRegisterItem(GetItem(3, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In packed mode the diagnostics come straight after VBus, at 4 to 6.
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                
                // The holding table starts at its own offset 0 in this mode.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][0] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][1] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input][2] as FENTATIA.Model.Core.ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddInputRegisterItem(GetItem(3, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In the shared sequence the output takes offset 4, which pushes the diagnostics
                // to 5, 6 and 7.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
