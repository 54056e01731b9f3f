/*
 * Builds the Modbus slave register map for a PNBEWTEMDIS module. After the base items it adds
 * input items from SignalInput2TempRoom and SignalInput3TempFlr, each with a last argument of 2,
 * and one holding item from SignalOutput2Alarm. Packed mode, the default, numbers the holding item
 * from 0, and the other mode places it after the inputs.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBEWTEMDIS : GenericsModuleMap<PNBEWTEMDIS>
    {
        public MapPNBEWTEMDIS(PNBEWTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Twelve is the template length for this module type, set after the base constructor
            // has stored the module and the mode.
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

                // In the non-Packed branch the holding item gets 4, the total of the input items'
                // last arguments (2 + 2), so its number follows theirs.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput2Alarm, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
