/*
 * Adds a PNBFWHUM module's signals to the Modbus slave map. SignalInput1Humidity and
 * SignalInput2Temperature become input-register items, and SignalOutput1 becomes a
 * holding-register item. The constructor hands the module and addressing mode to the base and sets
 * MapTemplateWordLenght. SetupMap runs the base setup and then SetupMapRev. In Packed mode the
 * offsets come from MemoryMapPackedPositions; in other modes they come from MemoryMapBytePositions
 * or a literal.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBFWHUM : GenericsModuleMap<PNBFWHUM>
    {

        /// <summary>
        /// Omitting the mode gives Packed; MapTemplateWordLenght is 8 in either mode.
        /// </summary>
        public MapPNBFWHUM(PNBFWHUM module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 8;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            // SetupMapRev runs after base.SetupMap, so these items are added on top of whatever
            // the base setup adds.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Input Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Both readings pass a count of 2, and the second starts at Input2 rather than
                // Input1, so changing a count means moving the next offset as well.
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input0, Module.SignalInput1Humidity,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input2, Module.SignalInput2Temperature,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            }
            else
            {
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input0, Module.SignalInput1Humidity,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input2, Module.SignalInput2Temperature,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

            }



            //***** Basic Holding Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output0, Module.SignalOutput1,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In byte-addressed mode the output offset is the literal 4, the slot after the
                // two two-register readings (2 + 2 = 4), as in MapPNBOWHUM.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }
    }
}
