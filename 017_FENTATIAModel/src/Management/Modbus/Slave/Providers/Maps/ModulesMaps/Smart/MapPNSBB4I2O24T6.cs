/*
 * Places one module's four inputs, two outputs and three diagnostics in the Modbus slave's input
 * and holding register spaces. The constructor fixes a 12-word template length, and SetupMap runs
 * the base setup before it adds items. GetItem builds each item from an offset, a Module signal,
 * the register kind and a read function code. The addressing mode, Packed unless given, decides
 * the offsets: Packed counts input and holding items apart from 0, and any other mode gives both
 * kinds one continuous sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Response Map to module
    /// </summary>
    internal class MapPNSBB4I2O24T6 : GenericsModuleMap<PNSBB4I2O24T6>
    {
        /// <summary>
        /// Constructor Map module pns bb4 i2 o24 t6
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapPNSBB4I2O24T6(PNSBB4I2O24T6 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // SetupMapRev's largest offset is 8, reached only in the non-packed layout, which fits
            // inside this 12-word length.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// Setup map cof module
        /// </summary>
        public override void SetupMap()
        {
            // The base step comes first, and the module's own items are added only after it
            // returns.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed: the input space holds the inputs at 0 to 3 and then the diagnostics at 4
                // to 6.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                // Holding numbering starts again at 0 in Packed, independent of the seven input
                // offsets above.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                // Shared sequence: inputs take 0 to 3, outputs 4 and 5, and diagnostics 6 to 8, so
                // SignalDiagnostic1Presence moves from 4 in Packed to 6 here.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                // These two are the only holding items, and like the Packed pair they use the read
                // holding function code.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));

                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            }
        }
    }
}
