/*
 * Builds the Modbus slave register map for a PNSBB4I2O230T6 module, mapping its four inputs, two
 * outputs and three diagnostics to input and holding register items. The constructor hands the
 * module and addressing mode to the generic base and fixes the template length. SetupMap calls the
 * base setup first and then adds the items. The addressing mode picks the layout: packed mode
 * restarts numbering for each register type, and the other mode uses one running index across all
 * nine signals.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSBB4I2O230T6 : GenericsModuleMap<PNSBB4I2O230T6>
    {
        #region constructor

        /// <summary>
        /// Omitting the mode gives Packed. The value is later read as ModuleAddressMode when
        /// SetupMapRev picks a layout.
        /// </summary>
        public MapPNSBB4I2O230T6(PNSBB4I2O230T6 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Twelve words of template space. Each item uses one register and the largest index in
            // either layout is 8, so everything fits.
            MapTemplateWordLenght = 12;
        }

        #endregion
        #region methods

        /// <summary>
        /// The base setup runs first, and only then are the module-specific items added by
        /// SetupMapRev.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        #endregion
        #region method setupMap

        private void SetupMapRev()
        {
            // Packed layout: the inputs and diagnostics fill input indexes 0 through 6, seven
            // entries in all. The two outputs fill holding indexes 0 and 1.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {                              //Index    Signal                                          Register type                           Function code                       Register count
                AddInputRegisterItem(GetItem(0, Module.SignalInput1,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence,        ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration,   ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex,    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                // Indexes 0 and 1 are already used on the input side. These entries go to the
                // holding list through AddHoldingRegisterItem, which keeps its own numbering from
                // zero.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Unpacked layout: the index keeps counting across register types. Inputs take 0
                // to 3, outputs 4 and 5, and diagnostics 6 to 8. For example, SignalOutput1 moves
                // from holding index 0 when packed to 4 here.
                AddInputRegisterItem(GetItem(0, Module.SignalInput1,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence,        ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration,   ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex,    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
            }
        }

        #endregion
    }
}
