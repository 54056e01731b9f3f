/*
 * Builds the Modbus slave register map for a PNBELTEMANA module: the base items first, then a
 * single input item from SignalInput1 with a last argument of 2 and no holding items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBELTEMANA : GenericsModuleMap<PNBELTEMANA>
    {
        public MapPNBELTEMANA(PNBELTEMANA module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            // Both branches add the same item, so the addressing mode does not change this
            // module's own layout.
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
