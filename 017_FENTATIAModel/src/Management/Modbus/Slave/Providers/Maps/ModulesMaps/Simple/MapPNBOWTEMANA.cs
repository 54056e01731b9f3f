/*
 * Builds the Modbus slave register map for a PNBOWTEMANA module. After the base items it adds an
 * input item from SignalInput1 with a last argument of 2 and a holding item from SignalOutput1.
 * Packed mode, the default, numbers the holding item from 0, and the other mode puts it after the
 * input.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBOWTEMANA : GenericsModuleMap<PNBOWTEMANA>
    {
        public MapPNBOWTEMANA(PNBOWTEMANA module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length of 4 for this module type, set after the base constructor has stored
            // the module and the mode.
            MapTemplateWordLenght = 4;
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
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // The holding item is numbered 2 here, past the input item at 0 whose last
                // argument is 2.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
