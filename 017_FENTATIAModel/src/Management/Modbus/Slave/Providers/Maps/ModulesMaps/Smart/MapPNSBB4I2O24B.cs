/*
 * Builds the Modbus slave register map for a PNSBB4I2O24B module by registering its four inputs,
 * three diagnostics and two outputs as input and holding register items. The constructor forwards
 * the module and addressing mode to the generic base and sets the template length. SetupMap lets
 * the base set up first and then adds these items. In packed mode each register type has its own
 * indexes from zero; otherwise all signals share one running index, so the outputs sit between the
 * inputs and the diagnostics.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSBB4I2O24B : GenericsModuleMap<PNSBB4I2O24B>
    {
        #region constructor

        /// <summary>
        /// With no mode given, the map uses Packed. SetupMapRev later reads ModuleAddressMode to
        /// choose the index layout.
        /// </summary>
        public MapPNSBB4I2O24B(PNSBB4I2O24B module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template holds 12 words and every item is one register. Since no index exceeds 8
            // in either layout, the full set of nine items fits.
            MapTemplateWordLenght = 12;
        }

        #endregion
        #region methods

        /// <summary>
        /// The base setup is called first, so SetupMapRev adds the module items only after the base
        /// has run.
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
            // Packed layout: seven input entries at indexes 0 to 6, inputs first and diagnostics
            // after. Then two holding entries at indexes 0 and 1.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {                              //Index    Signal                                          Register type                           Function code                       Register count
                AddInputRegisterItem(GetItem(0, Module.SignalInput1,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(1, Module.SignalInput2,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(2, Module.SignalInput3,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(3, Module.SignalInput4,                     ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence,        ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration,   ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex,    ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister,    1));
                // The holding outputs start again from index 0 because AddHoldingRegisterItem
                // fills a separate list from the input items.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Unpacked layout: a single index sequence spans both register types. Inputs are
                // at 0 to 3, outputs at 4 and 5, and diagnostics at 6 to 8. For example,
                // SignalDiagnostic2Configuration goes from index 5 when packed to 7 here.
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
