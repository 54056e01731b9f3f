/*
 * Maps one module's presence, movement, alarm, light-level and bus inputs, three diagnostics and
 * two outputs onto the Modbus slave's input and holding registers. The constructor sets a 16-word
 * template length, and SetupMap runs the base setup before it adds items. GetItem builds each item
 * from an offset, a Module signal, the register kind and a read function code. The eight
 * input-side items keep the same offsets in both addressing modes. The outputs sit at holding 0
 * and 1 in Packed, the default, and at 10 and 11 otherwise, because that mode gives both kinds one
 * offset sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Response Map to module
    /// </summary>
    internal class MapSHQP360L7MFO : GenericsModuleMap<PNSHQP360L7MFO>
    {
        /// <summary>
        /// Constructor Map module pns HQP360 L7 MFO
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapSHQP360L7MFO(PNSHQP360L7MFO module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The largest offset SetupMapRev uses is 11, for the second output in non-packed mode,
            // which is under this 16-word length.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        /// Setup map cof module
        /// </summary>
        public override void SetupMap()
        {
            // The base step must run before the module-specific items below are added to the map.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // Offsets jump from 2 to 4 and then to 6, leaving 3 unused and giving this item 4
                // and 5; it is also the only item passed the trailing 2.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));


                // In Packed the holding items restart at 0 rather than following input offset 9.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // This item keeps offset 4, the gap at 3 and the trailing 2, exactly as in Packed.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                // The shared sequence ends the inputs at 9, so the outputs follow at 10 and 11
                // with the read holding function code.
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
        }
    }
}
