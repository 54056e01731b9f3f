/*
 * Builds the Modbus slave register map for a PNSHG503BSLT module by adding one item per module
 * signal to the input and holding register areas of the generic module map. The constructor sets
 * the template word length. SetupMap first runs the base setup and then SetupMapRev, which places
 * the signals at offsets chosen by the addressing mode. Unpacked numbers each area from 0, while
 * any other mode lays the signals out in one running sequence: inputs, then outputs, then
 * diagnostics.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using Core.Modules.Dupline.Smart;
    using MemoryMaps;

    internal class MapPNSHG503BSLT : GenericsModuleMap<PNSHG503BSLT>
    {
        /// <summary>
        /// The mode defaults to Packed, so a caller that passes only the module gets the single
        /// running-sequence layout from SetupMapRev.
        /// </summary>
        public MapPNSHG503BSLT(PNSHG503BSLT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This is assigned after the base constructor returns, so any value the base
            // constructor set is replaced by 10 for this module type.
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            // The base setup runs first, and this module's items are added after it, in the order
            // written below.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Only Unpacked gives each area its own numbering from 0. Packed, and any other value,
            // goes to the else branch.
            if (ModuleAddressMode is ModuleRegisterAddressingMode.Unpacked)
            {
                // Optional INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                // SignalTRoom gets 2 as its last argument, and the next item starts at 6, so
                // offsets 4 and 5 both belong to it.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));


                //Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                // Holding offsets restart at 0, so they repeat input offsets 0 to 3 as numbers.
                // The ModbusRegisters.Holding argument is what tells the two areas apart.
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Optional INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                // Inputs keep the same offsets as in Unpacked, 0 to 5, because they come first in
                // the sequence.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                //Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                // The outputs start at 6, right after the two-word SignalTRoom that ends at 5.
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                // The diagnostics move from 6–8 in Unpacked to 10–12 here because the four outputs
                // at 6–9 come before them. Inserting any signal earlier in this branch shifts
                // every later offset by that signal's width.
                AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
