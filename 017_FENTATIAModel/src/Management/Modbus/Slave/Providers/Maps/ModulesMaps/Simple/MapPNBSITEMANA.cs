/*
 * Builds the Modbus slave register map for a PNBSITEMANA module: the base items first, then one
 * input item from SignalInput1 with a last argument of 2 and no holding items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBSITEMANA : GenericsModuleMap<PNBSITEMANA>
    {
        public MapPNBSITEMANA(PNBSITEMANA module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length of 4 for this module type, set after the base constructor runs.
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
            // The two branches add the same item, so the addressing mode leaves this module's own
            // layout unchanged.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
        }
    }
}
