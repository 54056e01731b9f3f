/*
 * Places one module's signals in the Modbus slave's input and holding register spaces. The
 * constructor sets a 12-word template length, and SetupMap runs the base setup before it adds the
 * module's items. GetItem builds each item from an offset, a Module signal, the register kind and
 * a read function code. The offsets depend on the addressing mode passed in, which defaults to
 * Packed: Packed numbers input and holding items separately from 0, and any other mode runs one
 * offset sequence across both kinds.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Response Map to module
    /// </summary>
    internal class MapPNSBB4I2O24T : GenericsModuleMap<PNSBB4I2O24T>
    {
        /// <summary>
        /// Constructor Map module pns bb4 i2 o24 t
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapPNSBB4I2O24T(PNSBB4I2O24T module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The highest offset SetupMapRev uses is 8, in the non-packed diagnostics, which is
            // below this 12-word length.
            MapTemplateWordLenght = 12;
        }

        /// <summary>
        /// Setup map cof module
        /// </summary>
        public override void SetupMap()
        {
            // Base setup runs first, so the items below are added after anything it registers.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed: the four inputs sit at 0 to 3 and the three diagnostics at 4 to 6 as
                // input registers, and the two outputs restart at holding offset 0.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                // Outputs go in the holding space but carry the read holding function code, as
                // every holding item in this map does.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                // Shared run: inputs take 0 to 3, outputs 4 and 5, and diagnostics 6 to 8, so
                // SignalOutput1 sits at holding 4 here against 0 in Packed.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));

                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            }
        }
    }
}
