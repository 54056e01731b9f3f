/*
 * Builds the Modbus slave register map for a PNB5XLS4 module, with four input signals as input
 * registers and four output signals as holding registers, each one unit long. The constructor
 * passes the module and mode to the generic base and sets a template length of 10. SetupMap runs
 * the base setup first and then SetupMapRev, which adds the items. The two addressing modes differ
 * only in the offsets given to the holding items; the input offsets stay at 0 to 3.
 */
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules.Dupline.Simple;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNB5XLS4 : GenericsModuleMap<PNB5XLS4>
    {
        public MapPNB5XLS4(PNB5XLS4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The length is 10, and offsets reach at most 7 in the unpacked layout, so every item
            // stays inside the template.
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            // The base setup has to run before the module items are appended, because SetupMapRev
            // adds its items right after it.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            switch (ModuleAddressMode)
            {
                case ModuleRegisterAddressingMode.Packed:
                // The default label sits with Packed, so an unlisted mode value falls back to the
                // packed offsets.
                default:

                    AddInputRegisterItem(GetItem(00, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    // Holding offsets start again at 0 here. Because these items are added through
                    // the holding-register call, they do not collide with input items that have
                    // the same offset numbers.
                    AddHoldingRegisterItem(GetItem(00, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(01, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(02, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(03, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
                case ModuleRegisterAddressingMode.Unpacked:

                    AddInputRegisterItem(GetItem(00, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(01, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(02, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
                    AddInputRegisterItem(GetItem(03, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));

                    // Unpacked continues numbering after the inputs: outputs 1 to 4 take offsets 4
                    // to 7, so no offset number appears in both register kinds.
                    AddHoldingRegisterItem(GetItem(04, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(05, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(06, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));
                    AddHoldingRegisterItem(GetItem(07, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister, 1));

                    break;
            }
        }
    }
}
