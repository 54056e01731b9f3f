/*
 * Builds the Modbus slave register map for a PNSBB4I2O230T6TB module, placing its input, output
 * and diagnostic signals into input and holding register items. The generic base receives the
 * module and addressing mode from the constructor, which also sets the template length. SetupMap
 * runs the base setup before the module's own items are added. Packed mode numbers each register
 * type from zero, while the other mode lays all nine signals along one shared index sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    internal class MapPNSBB4I2O230T6TB : GenericsModuleMap<PNSBB4I2O230T6TB>
    {
        #region constructor

        /// <summary>
        /// Packed is the default mode. SetupMapRev consults the stored ModuleAddressMode to decide
        /// which index layout to build.
        /// </summary>
        public MapPNSBB4I2O230T6TB(PNSBB4I2O230T6TB module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template is 12 words wide and each item is a single register. Indexes reach at
            // most 8 in either layout, leaving room for all nine items.
            MapTemplateWordLenght = 12;
        }

        #endregion
        #region methods

        /// <summary>
        /// The order matters here: the base setup runs first, then SetupMapRev appends this
        /// module's items.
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
            // Packed layout: there are seven input-register entries, indexes 0 to 6, with the
            // diagnostics directly after the four inputs. There are two holding entries, indexes 0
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
                // These outputs restart at index 0 even though the inputs already used it.
                // AddHoldingRegisterItem puts them in the holding list, which is numbered on its
                // own.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2,                  ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Unpacked layout: the nine signals share one index run from 0 to 8. Inputs come
                // first, then outputs at 4 and 5, then diagnostics. For example,
                // SignalDiagnostic3QualityIndex is index 6 when packed but 8 here, because the two
                // outputs sit ahead of it.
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
