/*
 * Adds a PNBSHLUXB module's SignalInput1Lux to the Modbus slave map as one input-register item
 * with a count of 2, matching MapPNBSHLUXA. SetupMap runs the base setup before SetupMapRev.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBSHLUXB : GenericsModuleMap<PNBSHLUXB>
    {

        /// <summary>
        /// Omitting the mode gives Packed; MapTemplateWordLenght stays 4 either way.
        /// </summary>
        public MapPNBSHLUXB(PNBSHLUXB module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 4;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Input Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input0, Module.SignalInput1Lux,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
            else
            {
                // Every non-Packed mode takes the MemoryMapBytePositions offset Input0; no holding
                // items exist in this map.
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input0, Module.SignalInput1Lux,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

            }
        }
    }
}
