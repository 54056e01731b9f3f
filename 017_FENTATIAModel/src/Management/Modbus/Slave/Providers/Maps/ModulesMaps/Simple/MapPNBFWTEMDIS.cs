/*
 * Builds the Modbus slave register map for a PNBFWTEMDIS module. After the base items it adds an
 * input item from SignalInput2TempRoom with a last argument of 2 and holding items from
 * SignalOutput2Heat and SignalOutput3Cool. Packed mode, the default, numbers the holding items 0
 * and 1, and the other mode shifts them behind the input.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBFWTEMDIS : GenericsModuleMap<PNBFWTEMDIS>
    {
        public MapPNBFWTEMDIS(PNBFWTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Eight is the template length for this module type, set once the base constructor has
            // taken the module and the mode.
            MapTemplateWordLenght = 8;
        }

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
                AddInputRegisterItem(GetItem(0, Module.SignalInput2TempRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput2Heat, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput3Cool, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput2TempRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                
                // Holding items take 2 and 3 here because the input item at 0 has a last argument
                // of 2, so the numbers continue after it.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput2Heat, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput3Cool, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
