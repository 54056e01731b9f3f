/*
 * Lays out this module's signals as Modbus slave registers in a fixed template of 35 words. One
 * holding item sits at offset 0 for the output signal. Input items follow from offset 1 to 34: two
 * inputs, energy and the electrical measurements, then six diagnostics. SetupMap runs the base
 * setup before it adds any item. Each item's last argument equals the distance to the next item's
 * offset.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    /// <summary>
    /// Register map for the PNSHJWRE10AEWLS230 module.
    /// </summary>
    internal class MapPNSHJWRE10AEWLS230 : GenericsModuleMap<PNSHJWRE10AEWLS230>
    {
        /// <summary>
        /// With no mode given, the map uses Packed addressing.
        /// </summary>
        public MapPNSHJWRE10AEWLS230(PNSHJWRE10AEWLS230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template length equals the last offset, 34, plus its one word, so it must follow
            // any change to the items below.
            MapTemplateWordLenght = 35;
        }

        /// <summary>
        /// Calls the base setup first and only then registers the items, in offset order.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            // The layout follows the module's signals in order (as the BACnet map of the same module lists them), one address space for both modes.
            AddHoldingRegisterItem(GetItem(0, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            // Offset 1 is the first input item because the holding output already uses offset 0 in
            // the same offset run.
            AddInputRegisterItem(GetItem(1, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            // The four-word item at 3 covers 3 to 6, so the voltage item begins at 7, and the
            // two-word items at 7 and 9 end where the next item starts.
            AddInputRegisterItem(GetItem(3, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(7, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(9, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(11, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(15, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(19, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(21, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            AddInputRegisterItem(GetItem(25, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
            // From here to 34 each diagnostic takes a single word, which fills the template to its
            // 35th word.
            AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(32, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(33, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(34, Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
