/*
 * Adds a PNBH4SSTRI8230 module's eight output signals to the Modbus slave map as holding-register
 * items; no input items are added. The constructor passes the module and addressing mode to the
 * base and sets MapTemplateWordLenght to 18. SetupMap runs the base setup before SetupMapRev adds
 * the outputs. Offsets come from MemoryMapPackedPositions in Packed mode and are plain integers in
 * every other mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBH4SSTRI8230 : GenericsModuleMap<PNBH4SSTRI8230>
    {

        /// <summary>
        /// Omitting the mode gives Packed; the template length does not change with the mode.
        /// </summary>
        public MapPNBH4SSTRI8230(PNBH4SSTRI8230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 18;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so the outputs are added after whatever the base setup
            // adds.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Holding Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Outputs are added in signal order, each with a count of 1, from SignalOutput1 at
                // Output0 through SignalOutput8 at Output7; the byte-mode branch below keeps the
                // same signal order.
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output0, Module.SignalOutput1,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output1, Module.SignalOutput2,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output2, Module.SignalOutput3,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output3, Module.SignalOutput4,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output4, Module.SignalOutput5,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output5, Module.SignalOutput6,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output6, Module.SignalOutput7,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output7, Module.SignalOutput8,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Any mode other than Packed lands here. With no input items ahead of them, the
                // outputs start at offset 0, so each offset is the signal number minus one
                // (SignalOutput5 at 4). Maps with inputs, such as MapPNBOWHUM, put their output at
                // 4 instead.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput5,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput6,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput7,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput8,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }
    }
}
