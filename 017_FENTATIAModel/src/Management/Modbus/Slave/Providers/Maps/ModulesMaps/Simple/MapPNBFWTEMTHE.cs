/*
 * Builds the Modbus slave register map for a PNBFWTEMTHE module. After the base items it adds one
 * input item from SignalInput1 and two holding items from SignalOutput1 and SignalOutput2, all
 * with a last argument of 1. The addressing mode, Packed by default, decides whether holding items
 * are numbered from 0 or after the input.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
    internal class MapPNBFWTEMTHE : GenericsModuleMap<PNBFWTEMTHE>
    {
        public MapPNBFWTEMTHE(PNBFWTEMTHE module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Six is the template length for this module type, assigned after the base constructor
            // runs.
            MapTemplateWordLenght = 6;
        }

        public override void SetupMap()
        {
            /// Registri dal padre
            base.SetupMap();

            /// Registri del modulo custom
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // With a single input item at 0 and a last argument of 1, holding numbering
                // continues at 1 and 2; Packed gives them 0 and 1.
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
    }
}
