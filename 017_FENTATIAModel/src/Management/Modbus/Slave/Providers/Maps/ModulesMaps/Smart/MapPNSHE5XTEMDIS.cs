/*
 * Builds the Modbus register layout for one PNSHE5XTEMDIS module: five input-register items and no
 * holding items. SetupMapRev does not read the addressing mode, so both modes give the same
 * layout. SetupMap runs the base setup before adding these items.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

    using Module = FENTATIA.Model.Core.Modules.Dupline.Smart.PNSHE5XTEMDIS;

    /// <summary>
    /// Mapa modulu PNSHE5XTEMDIS
    /// </summary>
    internal class MapPNSHE5XTEMDIS : GenericsModuleMap<Module>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="module">Modul</param>
        /// <param name="mode">Mod Addressing</param>
        public MapPNSHE5XTEMDIS(Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // A twelve-word template. The last item ends at offset 6.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// Nastaveni mapy
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Nastaveni mapy aktualni revize
        /// </summary>
        private void SetupMapRev()
        {
            // Each of these two values takes two words, so the second starts at 2 and the
            // diagnostics at 4. Changing a width shifts every later offset.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

            // The three diagnostics take one word each, at 4, 5 and 6.
            AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
