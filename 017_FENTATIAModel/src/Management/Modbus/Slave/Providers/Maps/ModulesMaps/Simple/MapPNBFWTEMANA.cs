/*
 * Builds the Modbus slave register map for a PNBFWTEMANA module. After the base items it adds one
 * input item from SignalInput1 with a last argument of 2 and one holding item from SignalOutput1.
 * The constructor's mode, Packed by default, decides whether the holding item is numbered from 0
 * or after the input.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBFWTEMANA : GenericsModuleMap<PNBFWTEMANA>
    {
        public MapPNBFWTEMANA(PNBFWTEMANA module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length of 4 for this module type, assigned after the base constructor runs.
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

                // Outside Packed mode the holding item is numbered 2, just past the input item at
                // 0 whose last argument is 2.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
