/*
 * Adds a PNBSGSMO module's signals to the Modbus slave map: four alarm inputs as input-register
 * items and the siren output as a holding-register item. The constructor passes the module and
 * addressing mode to the base and sets MapTemplateWordLenght to 10. SetupMap runs the base setup
 * and then SetupMapRev. Packed mode takes offsets from MemoryMapPackedPositions; other modes take
 * them from MemoryMapBytePositions and a literal.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBSGSMO : GenericsModuleMap<PNBSGSMO>
    {

        /// <summary>
        /// Omitting the mode gives Packed; the template length is the same in both modes.
        /// </summary>
        public MapPNBSGSMO(PNBSGSMO module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 10;
        }
        
        public override void SetupMap()
        {
            base.SetupMap();
            // Runs after base.SetupMap, so module items follow whatever the base adds.
            SetupMapRev();
        }
        
        private void SetupMapRev()
        {
            //***** Basic Input Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The four alarm inputs each take a count of 1 at consecutive positions, from
                // SignalInput1Alarm at Input0 through SignalInput4Alarm at Input3.
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input0, Module.SignalInput1Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input1, Module.SignalInput2Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input2, Module.SignalInput3Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapPackedPositions.Input3, Module.SignalInput4Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input0, Module.SignalInput1Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input1, Module.SignalInput2Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input2, Module.SignalInput3Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(MemoryMapBytePositions.Input3, Module.SignalInput4Alarm,ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            }



            //***** Basic Holding Block *****/

            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The siren output is the only holding item; in Packed mode it starts at Output0
                // regardless of the inputs.
                AddHoldingRegisterItem(GetItem(MemoryMapPackedPositions.Output0, Module.SignalOutput1Siren,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Outside Packed mode the siren sits at literal 4, right after the four one-count
                // inputs at Input0 to Input3.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1Siren,ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }
    }
}
