/*
 * Builds the Modbus slave register map for a PNB4XTEMDIS module: two temperature signals become
 * input items and one alarm output becomes a holding item. SetupMap runs the base setup first,
 * then SetupMapRev adds these items in the layout the addressing mode selects.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.Simple;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNB4XTEMDIS : GenericsModuleMap<PNB4XTEMDIS>
    {
        public MapPNB4XTEMDIS(PNB4XTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template length is 12, so the highest offset used, the unpacked alarm at 4,
            // falls well inside it.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            switch (ModuleAddressMode)
            {
                case ModuleRegisterAddressingMode.Packed:
                default:

                    // Both temperature items pass 2 as their last argument and sit at offsets 0
                    // and 2, which leaves a gap of two between them.
                    AddInputRegisterItem(GetItem(00, Module.SignalInput2TempRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3TempFlr, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                    AddHoldingRegisterItem(GetItem(00, Module.SignalOutput2Alarm, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
                case ModuleRegisterAddressingMode.Unpacked:

                    AddInputRegisterItem(GetItem(00, Module.SignalInput2TempRoom, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3TempFlr, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));

                    // In the unpacked layout the alarm moves from 0 to 4, past offsets 0 to 3
                    // taken by the two temperature items.
                    AddHoldingRegisterItem(GetItem(04, Module.SignalOutput2Alarm, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
            }
        }
    }
}
