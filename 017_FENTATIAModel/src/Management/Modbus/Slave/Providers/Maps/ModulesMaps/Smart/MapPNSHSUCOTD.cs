/*
 * Builds the Modbus slave register layout for one PNSHSUCOTD module, with a 12-word template
 * length. SetupMap runs the base setup and then adds six input-register items. The first two
 * readings are two words each, followed by a bus-voltage reading and three diagnostics. Unlike the
 * 16-word maps, the layout does not depend on the addressing mode, and it has no holding item.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    ///     MapPNSHSUCOTD class is a map for PNSHSUCOTD module
    /// </summary>
    internal class MapPNSHSUCOTD : GenericsModuleMap<PNSHSUCOTD>
    {
        /// <summary>
        ///     MapPNSHSUCOTD constructor
        /// </summary>
        /// <param name="module">the PNSHSUCOTD instance</param>
        public MapPNSHSUCOTD(PNSHSUCOTD module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Template length in words. The last item below sits at offset 7, well within these 12
            // words.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        ///     Setup the map
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before this module's items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Every item is added as an input register, whatever addressing mode was passed to the
        /// constructor.
        /// </summary>
        private void SetupMapRev()
        {
            // Two words at offsets 0 and 1, so the temperature reading starts at 2.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1Co2, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2Temp, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 2));
            // The second two-word item covers offsets 2 and 3, which places the bus voltage at 4
            // and the diagnostics at 5 to 7.
            AddInputRegisterItem(GetItem(4, Module.SignalInputVBus, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
