/*
 * Builds the Modbus slave register map for a PNG43111120 module: the base items first, then one
 * input item from SignalInput1Lux with a last argument of 2 and no holding items.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNG43111120 : GenericsModuleMap<PNG43111120>
    {
        public MapPNG43111120(PNG43111120 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Four is this module type's template length, assigned after the base constructor
            // runs.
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
            // Both branches register the identical item, so either addressing mode gives this
            // module the same layout.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
        }
    }
}
