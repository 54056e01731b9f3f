/*
 * Builds the Modbus slave register map for a PNSHE5XWLS4WFT module. Four inputs, one temperature
 * input and six diagnostic signals are exposed as eleven one-unit input items numbered 0 to 10
 * without gaps. SetupMap runs the base setup and then SetupMapRev, which appends the items. The
 * mode argument reaches the base constructor, but nothing in this class branches on it.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    internal class MapPNSHE5XWLS4WFT : GenericsModuleMap<PNSHE5XWLS4WFT>
    {
        public MapPNSHE5XWLS4WFT(PNSHE5XWLS4WFT module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // With a length of 12 and the last item at offset 10, one offset remains unused at the
            // end.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }


        /// <summary>
        /// The layout has no mode switch, so packed and unpacked give identical offsets and no
        /// holding items are added.
        /// </summary>
        private void SetupMapRev()
        {
            /* Use full memory map */
            AddInputRegisterItem(GetItem(00, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(01, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(02, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(03, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(04, Module.SignalInput5Temperature, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            // Diagnostics follow the temperature input at 4. Adding a signal before them would
            // require moving offsets 5 to 10 up by one, and the last one would then reach 11,
            // still within the length of 12.
            AddInputRegisterItem(GetItem(05, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(06, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(07, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(08, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(09, Module.SignalDiagnostic5BatteryLow, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic6BatteryLevel, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
