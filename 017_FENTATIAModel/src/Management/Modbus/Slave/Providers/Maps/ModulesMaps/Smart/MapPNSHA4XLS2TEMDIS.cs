/*
 * Builds the Modbus register map for a PNSHA4XLS2TEMDIS module by binding its temperatures,
 * diagnostics, buttons and LEDs to register offsets, register types, read function codes and word
 * lengths. The constructor passes the module and addressing mode to the base map and sets a
 * template length. SetupMap runs the base setup first and then adds these items. Input offsets are
 * 0 to 8 in both modes. The four LED signals go to holding offsets 0 to 3 in Packed mode, or 9 to
 * 12 otherwise.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
    using FENTATIA.Model.Core.Modules.Dupline.Smart;
    using System.Windows;

    internal class MapPNSHA4XLS2TEMDIS : GenericsModuleMap<PNSHA4XLS2TEMDIS>
    {
        #region Constructor

        /// <summary>
        /// The mode defaults to Packed, so omitting it numbers the holding registers from zero.
        /// </summary>
        public MapPNSHA4XLS2TEMDIS(PNSHA4XLS2TEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Sets the base map's template length to 16 words; the highest offset used below is
            // 12, by the fourth LED in non-Packed mode.
            MapTemplateWordLenght = 16;
        }


        #endregion Constructor

        #region Public method

        /// <summary>
        /// The base setup runs first, and SetupMapRev then appends this module's input and holding
        /// items.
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
            // The input layout is identical in both branches; the mode decides only whether the
            // LED registers restart at zero or follow the inputs.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Each temperature takes two words: room uses 0 and 1, system uses 2 and 3, so the
                // diagnostics begin at 4.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The two button signals take offsets 7 and 8, which makes 8 the last input
                // offset.
                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Packed mode the LED holding registers restart at 0, so they share numbers 0
                // to 3 with the input block.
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

                // Outside Packed mode the LEDs start right after input offset 8, taking 9, 10, 11
                // and 12 in order.
                AddHoldingRegisterItem(GetItem(9, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(12, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }

        #endregion Privates methods
    }    
}
