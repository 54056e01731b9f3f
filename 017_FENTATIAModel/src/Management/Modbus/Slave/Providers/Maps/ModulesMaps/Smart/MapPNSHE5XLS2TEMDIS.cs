/*
 * Builds the Modbus register map for a PNSHE5XLS2TEMDIS module by binding its two temperatures,
 * three diagnostics, two buttons and four LEDs to register offsets, register types, read function
 * codes and word lengths. The constructor passes the module and addressing mode to the base map
 * and sets a template length of 12. SetupMap runs the base setup and then adds these items. Input
 * offsets are 0 to 8 in both modes. The LED holding offsets are 0 to 3 in Packed mode, or 9 to 12
 * otherwise.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
    using FENTATIA.Model.Core.Modules.Dupline.Smart;
    using System.Windows;


    /// <summary>
    /// Definizione modulo PNSHE5XLS2TEMDIS 
    /// </summary>
    internal class MapPNSHE5XLS2TEMDIS : GenericsModuleMap<PNSHE5XLS2TEMDIS>
    {
        #region Constructor

        /// <summary>
        /// When no mode is given, Packed is used, and the holding registers are then numbered from
        /// zero.
        /// </summary>
        public MapPNSHE5XLS2TEMDIS(PNSHE5XLS2TEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Sets the template word length that the base map keeps for this module to 12.
            MapTemplateWordLenght = 12;
        }


        #endregion Constructor

        #region Public method

        /// <summary>
        /// The base class's setup runs before the module-specific items are added, so those items
        /// are added after whatever the base prepares.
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
            // Only the holding offsets depend on the mode; every input item has the same offset
            // and length in both branches.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Two-word temperatures: room at 0 and 1, system at 2 and 3; the next free offset
                // is 4, where the diagnostics start.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Buttons sit at 7 and 8 after the three one-word diagnostics at 4, 5 and 6.
                AddInputRegisterItem(GetItem(7, Module.SignalButton1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalButton2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Packed mode numbers the LED holding registers from 0, separately from the
                // inputs.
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

                // In the other mode the LED numbering continues from the last input offset 8, so
                // LED1 to LED4 take 9 to 12.
                AddHoldingRegisterItem(GetItem(9, Module.SignalLed1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(10, Module.SignalLed2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalLed3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(12, Module.SignalLed4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
        }

        #endregion Privates methods
    }
}
