/*
 * Builds the Modbus slave register map for the PNSHJWEM16A230 Dupline module by binding each
 * module signal to a run of input-register words. The constructor fixes the template size at 40
 * words. SetupMap runs the base setup and then adds this module's items. Each GetItem call takes a
 * start word, a signal, the register kind, the read function code and a word count. Eight
 * measurement values fill words 0-25 and four one-word diagnostics fill words 26-29, so the layout
 * is the same in either addressing mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.Model.Core.Modules.Dupline;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using System.Reflection;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    /// <summary>
    /// Classe di mapping del modulo Dupline.
    /// </summary>
    internal class MapPNSHJWEM16A230 : GenericsModuleMap<FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWEM16A230>
    {
        #region Constructors
        /// <summary>
        /// The template length is 40 words, but the items added below end at word 29. That leaves
        /// words 30-39 unassigned; any new signal placed there must stay below 40.
        /// </summary>
        public MapPNSHJWEM16A230(FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWEM16A230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 40;
        }

        #endregion

        #region Setups
        /// <summary>
        /// The base setup runs before SetupMapRev, so this module's register items are added after
        /// whatever the base class prepares.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Both branches add the same twelve items at the same offsets. Choosing packed or the
            // other mode therefore moves no register for this module.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Each start word is the previous start plus the previous length. Wh takes 0-3, so
                // V starts at 4 and takes 4-5, A takes 6-7, and W takes 8-11. Changing any length
                // means shifting every later offset.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // PF is two words (16-17), unlike the four-word W, Wdmd, VA and Var. That is why
                // VA starts at 18 rather than 20.
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // The diagnostics take one word each, right after Var ends at 25: Presence at 26,
                // Configuration at 27, QualityIndex at 28 and QualityIndexSubMaster at 29.
                this.AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
           
            }
            else
            {
                // This branch repeats the packed layout word for word, so an edit to either branch
                // must be copied to the other to keep the two modes the same.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // The diagnostics again sit at 26-29, directly after the measurement block ends at
                // word 25.
                this.AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }

            
        }
        #endregion
    }
}
