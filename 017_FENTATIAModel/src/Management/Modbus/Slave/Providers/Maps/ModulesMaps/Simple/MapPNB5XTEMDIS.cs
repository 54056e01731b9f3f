/*
 * Builds the Modbus slave register map for a PNB5XTEMDIS module. The base items go in first, then
 * two input items from SignalInput2TempRoom and SignalInput3TempFlr, each with a last argument of
 * 2, and one holding item from SignalOutput2Alarm. The addressing mode passed to the constructor
 * defaults to Packed and decides only where the holding item is numbered.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNB5XTEMDIS : GenericsModuleMap<PNB5XTEMDIS>
    {
        public MapPNB5XTEMDIS(PNB5XTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length is 12 for this module type, assigned after the base constructor has
            // received the module and the mode.
            MapTemplateWordLenght = 12;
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
                AddInputRegisterItem(GetItem(2, Module.SignalInput3TempFlr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput2Alarm, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput2TempRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3TempFlr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                // Outside Packed mode the holding item is numbered 4, the sum of the two input
                // items' last arguments (2 + 2), so it follows them; Packed numbers it from 0
                // instead.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput2Alarm, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
