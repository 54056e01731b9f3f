/*
 * Builds the Modbus slave register map for a PNSHG503WSLT module with the same signal layout as
 * the BSLT map: four inputs, a two-word room temperature, four outputs and three diagnostics. The
 * constructor fixes a 16-word template length. SetupMap runs the base setup and then SetupMapRev.
 * In Unpacked mode, the input and holding areas each count from 0. In other modes, all signals
 * share one running offset sequence.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using Core.Modules.Dupline.Smart;
    using MemoryMaps;

    internal class MapPNSHG503WSLT : GenericsModuleMap<PNSHG503WSLT>
    {
        /// <summary>
        /// The mode defaults to Packed, which SetupMapRev handles in its else branch.
        /// </summary>
        public MapPNSHG503WSLT(PNSHG503WSLT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This is assigned after the base constructor runs, so 16 replaces any value set
            // there.
            MapTemplateWordLenght = 16;
        }

        public override void SetupMap()
        {
            // Items are added only after the base setup has run. Keep this call first so the base
            // work is done before the module items are appended.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Any value other than Unpacked, including Packed, falls through to the
            // shared-sequence layout.
            if (ModuleAddressMode is ModuleRegisterAddressingMode.Unpacked)
            {
                // Optional INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                // SignalTRoom takes 2 as its last argument. The next item is placed at 6, so it
                // covers offsets 4 and 5.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));


                //Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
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
                // The room temperature stays at 4–5 in both modes, because only the four inputs
                // precede it.
                AddInputRegisterItem(GetItem(4, Module.SignalTRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                //Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
