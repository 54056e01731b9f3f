/*
 * Places one module's sensor, diagnostic and output signals in the Modbus slave's input and
 * holding register spaces. The constructor sets a 16-word template length, and SetupMap runs the
 * base setup before it adds the module's items. GetItem builds each item from an offset, a Module
 * signal, the register kind and a read function code. Input-side offsets are identical in both
 * addressing modes. Only the two outputs move, from holding 0 and 1 in Packed, the default, to 10
 * and 11 in any other mode, where input and holding items share one offset sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Response Map to module
    /// </summary>
    internal class MapPNSHQP360L7MF : GenericsModuleMap<PNSHQP360L7MF>
    {
        /// <summary>
        /// Constructor Map module pns HQP360 L7 MF
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapPNSHQP360L7MF(PNSHQP360L7MF module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The non-packed layout reaches offset 11, the highest one used, within this 16-word
            // length.
            MapTemplateWordLenght = 16;
        }

        /// <summary>
        /// Setup map cof module
        /// </summary>
        public override void SetupMap()
        {
            // Base setup runs before the module's items are added.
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
                // Offset 3 is left unused and the next item starts at 6, so this item has offsets
                // 4 and 5 between its neighbours; it is also the only item given the trailing
                // argument 2.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));


                // Packed counts holding items from 0, independently of the input offsets above.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // As in Packed, offset 3 stays free and this item again gets the trailing 2.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                // Non-packed continues the shared sequence past the last input offset 9, so the
                // outputs take 10 and 11.
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
        }
    }
}
