/*
 * Publishes a PNSH2EM16A230 module's eight measurements and five diagnostics as Modbus input
 * items, with no holding items. Each item is built with GetItem from an offset, a signal, the
 * input table, the read-input function code and a length. Each offset equals the previous offset
 * plus the previous length. SetupMap runs the base setup first and then adds these items. Both
 * addressing modes produce the same layout, because with input items only there is nothing for the
 * modes to separate.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    class MapPNSH2EM16A230 : GenericsModuleMap<PNSH2EM16A230>
    {
        public MapPNSH2EM16A230(PNSH2EM16A230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template length of 40 covers the 31 offsets used, 0 through 30.
            MapTemplateWordLenght = 40;

        }

        /// <summary>
        /// The base setup must run before the items below are added.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed branch: the 4-length measurements sit at 0, 4, 8, 12 and 16, the 2-length
            // ones at 20, 22 and 24, and the 1-length diagnostics at 26 to 30.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //Input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1AnalogueWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // Each 4-length item ends where the next begins: 0 plus 4 gives 4, 4 plus 4 gives
                // 8, and so on up to 16 plus 4 giving 20.
                AddInputRegisterItem(GetItem(4, Module.SignalInput2AnalogueWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, Module.SignalInput3AnalogueW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, Module.SignalInput4AnalogueVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, Module.SignalInput5AnalogueVAr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // The three 2-length measurements follow at 20, 22 and 24, ending at 26.
                AddInputRegisterItem(GetItem(20, Module.SignalInput6AnalogueA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, Module.SignalInput7AnalogueV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, Module.SignalInput8AnaloguePF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                // Diagnostics take one unit each, 26 through 30, so the last one ends at 31.
                AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {
                // The non-packed branch repeats the packed offsets and lengths item for item. A
                // change to one branch must be copied to the other to keep both modes identical.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1AnalogueWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(4, Module.SignalInput2AnalogueWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(8, Module.SignalInput3AnalogueW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(12, Module.SignalInput4AnalogueVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(16, Module.SignalInput5AnalogueVAr, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                AddInputRegisterItem(GetItem(20, Module.SignalInput6AnalogueA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(22, Module.SignalInput7AnalogueV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(24, Module.SignalInput8AnaloguePF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
    }
}
