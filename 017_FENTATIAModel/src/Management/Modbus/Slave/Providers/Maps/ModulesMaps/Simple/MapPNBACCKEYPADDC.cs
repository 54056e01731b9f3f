/*
 * Builds the Modbus slave register map for a PNBACCKEYPADDC module. After the base items it adds
 * two input items from SignalInput1Bell and SignalInput2Lock and three holding items from
 * SignalOutput1Led, SignalOutput2Led and SignalOutput3Buzzer, all with a last argument of 1.
 * Packed mode, the default, numbers inputs and holding items each from 0, while the other mode
 * numbers the holding items after the inputs.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBACCKEYPADDC : GenericsModuleMap<PNBACCKEYPADDC>
    {
        public MapPNBACCKEYPADDC(PNBACCKEYPADDC module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Eight is this module type's template length, set once the base constructor has taken
            // the module and the mode.
            MapTemplateWordLenght = 8;
        }

        /// <summary>
        /// The base setup is extended, not replaced: its items are registered ahead of the module's
        /// own, which SetupMapRev adds afterwards.
        /// </summary>
        public override void SetupMap()
        {
            /// Registri dal padre
            base.SetupMap();

            /// Registri del modulo custom
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Bell, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Lock, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3Buzzer, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Bell, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Lock, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Holding numbering resumes at 2 here because the two input items hold 0 and 1,
                // each with a last argument of 1, so 2, 3 and 4 follow without reusing a number.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput2Led, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput3Buzzer, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
