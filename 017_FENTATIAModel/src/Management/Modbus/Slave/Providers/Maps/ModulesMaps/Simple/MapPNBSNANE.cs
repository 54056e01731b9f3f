/*
 * Adds a PNBSNANE module's eight input signals to the Modbus slave map as input-register items,
 * with no holding items. The constructor passes the module and addressing mode to the base and
 * sets MapTemplateWordLenght to 10. SetupMap runs the base setup and then SetupMapRev. Packed mode
 * takes offsets from MemoryMapPackedPositions and every other mode from MemoryMapBytePositions,
 * with the same signal-to-position pairing in both.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBSNANE : GenericsModuleMap<PNBSNANE>
    {

        /// <summary>
        /// Omitting the mode gives Packed.
        /// </summary>
        public MapPNBSNANE(PNBSNANE module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 10;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so these items follow whatever the base adds.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Input Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // SignalInput1Ane takes Input0 with a count of 1, and the next signal starts at
                // Input2, so Input1 is never assigned here.
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input0, Module.SignalInput1Ane,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // From here each signal's position is its own number, so SignalInput5 sits at
                // Input5, up to SignalInput8 at Input8, each with a count of 1.
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input2, Module.SignalInput2,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input3, Module.SignalInput3,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input4, Module.SignalInput4,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input5, Module.SignalInput5,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input6, Module.SignalInput6,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input7, Module.SignalInput7,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input8, Module.SignalInput8,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {
                // The byte-mode branch repeats the same pairing and also leaves Input1 unused, so
                // a change to one branch needs the same change in the other.
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input0, Module.SignalInput1Ane,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input2, Module.SignalInput2,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input3, Module.SignalInput3,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input4, Module.SignalInput4,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input5, Module.SignalInput5,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input6, Module.SignalInput6,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input7, Module.SignalInput7,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input8, Module.SignalInput8,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            }
        }
    }
}
