/*
 * Builds the Modbus register map for a PNSBQP360L24M module by binding each module signal to a
 * register offset, register type, read function code and word length. The constructor hands the
 * module and addressing mode to the base map. SetupMap runs the base setup and then adds these
 * items. Input offsets are 0 to 9 in both modes. The two output signals go to holding offsets 0
 * and 1 in Packed mode, or 10 and 11 in any other mode.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
    using FENTATIA.Model.Core.Modules.Dupline.Smart;
    using System.Windows;

    /// <summary>
    /// Definizione modulo PNSBQP360L24M 
    /// </summary>
    internal class MapPNSBQP360L24M : GenericsModuleMap<PNSBQP360L24M>
    {
        #region Constructor

        /// <summary>
        /// Packed is the default mode, so a caller that passes only the module gets holding
        /// registers numbered from zero.
        /// </summary>
        public MapPNSBQP360L24M(PNSBQP360L24M module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // Sets the base map's template length to 16 words; the largest offset assigned below
            // is 11, in non-Packed mode.
            MapTemplateWordLenght = 16;
        }


        #endregion Constructor

        #region Public method

        /// <summary>
        /// The base setup runs before this module's items are appended, so any preparation the base
        /// does is already in place when the items are added.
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
            // Both branches add the same input items; only the holding offsets differ. In Packed
            // mode the input and holding numbering both start at zero.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The lux value spans two words, offsets 4 and 5, so the next item starts at 6;
                // offset 3 carries no signal.
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Packed mode the holding registers are numbered on their own, starting at 0.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.SignalInput1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2Movment, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(4, Module.SignalInput4Lux, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                AddInputRegisterItem(GetItem(6, Module.SignalInput5VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2ConfigurationOk, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Outside Packed mode the holding items continue after the last input offset, 9,
                // so the white and blue outputs take 10 and 11.
                AddHoldingRegisterItem(GetItem(10, Module.SignalOutput1White, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(11, Module.SignalOutput2Blue, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }

        #endregion Privates methods
    }
}
