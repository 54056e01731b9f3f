/*
 * Builds the Modbus slave register map for a PNB5XPIR90U module: SetupMap runs base.SetupMap first
 * and then SetupMapRev, which adds one input or holding entry per module signal through GetItem.
 * ModuleAddressMode picks the offsets. Packed mode numbers the input table and the holding table
 * separately from zero. Any other mode numbers all entries as one shared sequence, with the
 * holding entry placed between the inputs and the diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{

    internal class MapPNB5XPIR90U : GenericsModuleMap<PNB5XPIR90U>
    {
        /// <summary>
        /// The mode defaults to Packed when the caller omits it; as with any C# constructor, this
        /// body runs only after the base constructor has returned.
        /// </summary>
        public MapPNB5XPIR90U(PNB5XPIR90U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Binary 1100 is 12.
            MapTemplateWordLenght = 0b1100; // 12
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // In Packed mode, inputs take 0x00 to 0x06 and the one holding entry takes 0x00, so
            // input and holding offsets overlap. Otherwise, the inputs take 0x00 to 0x03, the
            // holding entry 0x04 and the diagnostics 0x05 to 0x07, so every entry has its own
            // offset.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // This entry and its neighbours take elements 0, 1 and 2 of the module's
                // Output-direction signal list; `as` yields null instead of throwing when an
                // element is not a ModuleSignal.
                AddInputRegisterItem(GetItem(0x01, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x02, Module.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Offset 0x03 is the same in both layouts; only the diagnostics and the holding
                // entry move between modes.
                AddInputRegisterItem(GetItem(0x03, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Packed mode the diagnostics come straight after the four inputs, at 0x04 to
                // 0x06.
                AddInputRegisterItem(GetItem(0x04, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x05, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x06, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));


                //HOLDING DESCRIPTION TABLE
                AddHoldingRegisterItem(GetItem(0x00, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));


            }
            else
            {
                //INPUT DESCRIPTION TABLE "INPUT REGISTERS"
                AddInputRegisterItem(GetItem(0x00, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x01, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x02, Module.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddInputRegisterItem(GetItem(0x03, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                //HOLDING DESCRIPTION TABLE

                AddHoldingRegisterItem(GetItem(0x04, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                //HOLDING DESCRIPTION TABLE "INPUT REGISTERS"

                AddInputRegisterItem(GetItem(0x05, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Here the diagnostics shift up by one, to 0x05 through 0x07, because the holding
                // entry already holds 0x04.
                AddInputRegisterItem(GetItem(0x06, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(0x07, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }

        }


    }
}
