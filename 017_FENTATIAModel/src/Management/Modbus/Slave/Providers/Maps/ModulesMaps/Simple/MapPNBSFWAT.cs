/*
 * Adds a PNBSFWAT module's two input signals to the Modbus slave map as input-register items, with
 * no holding items. SetupMap runs the base setup before SetupMapRev, and the constructor sets
 * MapTemplateWordLenght to 6.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBSFWAT : GenericsModuleMap<PNBSFWAT>
    {

        public MapPNBSFWAT(PNBSFWAT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            // Items are added only after base.SetupMap returns.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Input Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Each input takes a count of 1 at consecutive positions, Input0 then Input1; any
                // mode other than Packed takes the MemoryMapBytePositions branch with the same
                // pairing.
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input0, Module.SignalInput1,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input1, Module.SignalInput2,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input0, Module.SignalInput1,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input1, Module.SignalInput2,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            }
        }
    }
}
