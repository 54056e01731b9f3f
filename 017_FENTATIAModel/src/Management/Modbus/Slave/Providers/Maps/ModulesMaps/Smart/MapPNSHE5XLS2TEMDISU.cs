/*
 * Builds the Modbus register map for a PNSHE5XLS2TEMDISU module by binding each signal to a
 * register offset, register type, read function code and word length. The constructor gives the
 * module and addressing mode to the base map and sets a 12-word template length. SetupMap runs the
 * base setup and then adds two temperatures, three diagnostics and two buttons as input registers,
 * and four LEDs as holding registers. Only the LED offsets depend on the mode: 0 to 3 in Packed
 * mode, or 9 to 12 otherwise.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
    using FENTATIA.Model.Core.Modules.Dupline.Smart;
    using System.Windows;

    internal class MapPNSHE5XLS2TEMDISU : GenericsModuleMap<PNSHE5XLS2TEMDISU>
    {
        #region Constructor

        /// <summary>
        /// Defaults to Packed addressing, under which the holding registers restart at zero.
        /// </summary>
        public MapPNSHE5XLS2TEMDISU(PNSHE5XLS2TEMDISU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Sets the base map's template word length for this module to 12.
            MapTemplateWordLenght = 12;
        }


        #endregion Constructor

        #region Public method

        /// <summary>
        /// Base setup first, then the module's own items, so the items here are added after the
        /// base's work.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        #endregion Public method

        #region Privates methods

        private void SetupMapRev()
        {
            // The two branches differ only in the LED holding offsets; the input items are added
            // in the same order and at the same offsets.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Both temperatures are two words long, room at 0 and 1 and system at 2 and 3,
                // which pushes the diagnostics to offset 4.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The two buttons close the input block at offsets 7 and 8.
                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Packed mode the LEDs use holding offsets 0 to 3, the same numbers as the
                // first input registers.
                AddHoldingRegisterItem(GetItem(0, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Non-Packed numbering continues after input offset 8, so the four LEDs fill 9 to
                // 12 one word each.
                AddHoldingRegisterItem(GetItem(9, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(12, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }

        #endregion Privates methods
    }
}
