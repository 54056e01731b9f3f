/*
 * Builds the Modbus slave register map for a PNSHG503WLS6 module, which has six inputs, six
 * outputs, a temperature signal and three diagnostics, by adding items to the input and holding
 * areas of the generic module map. The constructor fixes a 20-word template length. SetupMap runs
 * the base setup and then SetupMapRev, which picks offsets by addressing mode. Unpacked numbers
 * the input and holding areas separately from 0. Other modes use one shared, increasing sequence,
 * so each signal's offset depends on the widths of all the signals placed before it.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using Core.Modules.Dupline.Smart;
    using MemoryMaps;

    internal class MapPNSHG503WLS6 : GenericsModuleMap<PNSHG503WLS6>
    {
        /// <summary>
        /// The mode defaults to Packed, which selects the shared-sequence layout in SetupMapRev.
        /// </summary>
        public MapPNSHG503WLS6(PNSHG503WLS6 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // This is assigned after the base constructor has run, replacing whatever value it had
            // with 20 for this module type.
            MapTemplateWordLenght = 20;
        }

        public override void SetupMap()
        {
            // The order matters here: the base setup completes before any of this module's items
            // are added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Any mode other than Unpacked, including the Packed default, takes the else branch.
            if (ModuleAddressMode is ModuleRegisterAddressingMode.Unpacked)
            {
                // Optional INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalInput5, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                // The six inputs each take one word, at offsets 0 through 5.
                AddInputRegisterItem(GetItem(5, Module.SignalInput6, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                // SignalTemperature is given width 2. The diagnostics start at 8, which leaves
                // offsets 6 and 7 to it.
                AddInputRegisterItem(GetItem(6, Module.SignalTemperature, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));


                // Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput5, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                // The holding area here ends at offset 5. No holding items are added after the
                // outputs.
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput6, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                // Optional INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalInput5, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalInput6, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                // The temperature sits at offset 6 in both modes, because only the inputs come
                // before it.
                AddInputRegisterItem(GetItem(6, Module.SignalTemperature, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));


                // Optional HOLDINGS REGISTER AREA
                AddHoldingRegisterItem(GetItem(8, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(9, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(12, Module.SignalOutput5, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                // The outputs are registered with the ReadHoldingRegister function code, as in the
                // Unpacked branch.
                AddHoldingRegisterItem(GetItem(13, Module.SignalOutput6, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                // INPUTS REGISTER AREA
                AddInputRegisterItem(GetItem(14, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(15, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(16, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
