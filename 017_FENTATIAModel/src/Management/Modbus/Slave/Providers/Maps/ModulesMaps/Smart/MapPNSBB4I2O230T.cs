/*
 * Builds the Modbus slave register map for one PNSBB4I2O230T module by turning its signals into
 * input-register and holding-register items. The constructor passes the module and addressing mode
 * to the generic base and sets the template length. SetupMap then runs the base setup and adds the
 * module's own items. The addressing mode chosen at construction decides the indexes: in packed
 * mode each register type numbers its items from zero, while the other mode gives every signal its
 * own slot in one shared sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSBB4I2O230T : GenericsModuleMap<PNSBB4I2O230T>
    {
        #region constructor

        /// <summary>
        /// The mode defaults to Packed when the caller passes none. SetupMapRev reads it back as
        /// ModuleAddressMode to choose between the two index layouts.
        /// </summary>
        public MapPNSBB4I2O230T(PNSBB4I2O230T module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template is 12 words long and every item takes one register. The highest index
            // either layout uses is 8, so all nine items fit inside it.
            MapTemplateWordLenght = 12;
        }

        #endregion
        #region methods

        /// <summary>
        /// The base setup runs before SetupMapRev, so this module's items are added only after the
        /// base has done its part.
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
            // Packed layout: the input table gets seven entries at indexes 0 to 6, the four inputs
            // followed by the three diagnostics. The holding table gets two entries at indexes 0
            // and 1.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {                              //Index    Signal                                          Register type                           Function code                       Register count
                AddInputRegisterItem(GetItem(0, Module.SignalInput1,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence,        ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration,   ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex,    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                // These holding indexes repeat 0 and 1, which the inputs already use. They go
                // through AddHoldingRegisterItem rather than the input list, so the numbering
                // starts again for this register type.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Unpacked layout: one index sequence runs across both register types. The outputs
                // take 4 and 5 right after the four inputs, and the diagnostics move to 6, 7 and
                // 8. For example, SignalDiagnostic1Presence is index 4 when packed but 6 here.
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
