/*
 * Builds the Modbus slave register map for a PNBDBIOCP8U module by attaching its four inputs, four
 * outputs and three diagnostic signals to input and holding register items. The constructor fixes
 * the template length at 12 words and keeps the addressing mode, which defaults to Packed.
 * SetupMap lets the base class set up first and then adds this module's items through SetupMapRev.
 * In Packed mode input items and holding items each count from index 0. In the other mode every
 * signal takes the next index in one shared sequence from 0 to 10, so no input and output share an
 * index.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	internal class MapPNBDBIOCP8U : GenericsModuleMap<PNBDBIOCP8U>
	{
        public MapPNBDBIOCP8U(PNBDBIOCP8U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Template length for this module type, in words; it is assigned after the base
            // constructor has received the module and mode.
            MapTemplateWordLenght = 12;
        }

        public override void SetupMap()
        {
            // Base setup runs first; SetupMapRev then adds this module's own input and holding
            // items on top of it.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Packed layout: input indexes 0-3 carry the four inputs and 4-6 the three
            // diagnostics, while the four outputs restart at holding index 0.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

                //holding
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                // Outputs take holding indexes 0-3, which match input indexes 0-3 in number only,
                // since they are added as holding items.
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
            }
            else
            {
                //input
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                // In this layout the outputs continue the shared count at 4-7 after the four
                // inputs instead of restarting at 0.
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
                // Diagnostics close the sequence at 8-10, so inserting a signal earlier in this
                // branch would shift all three.
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
                AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
            }
        }
    }
}
