/*
 * Builds the Modbus slave register map for the PNSHJWRE10AE230 Dupline module, with the same
 * offsets as the PNSHJWRE10AE115 map. Eight measurement signals take words 0-25 and six one-word
 * diagnostics follow them. One output signal is added as a holding-register item. The constructor
 * fixes a 40-word template, and SetupMap calls the base setup before adding the items. In packed
 * mode the output sits at holding offset 0. Otherwise it takes word 26, and the diagnostics move
 * to 27-32.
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
    internal class MapPNSHJWRE10AE230 : GenericsModuleMap<FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWRE10AE230>
    {
        #region Constructors
        /// <summary>
        /// The map is sized at 40 words. The widest layout here, the non-packed one, ends at word
        /// 32, which leaves room for 7 more words.
        /// </summary>
        public MapPNSHJWRE10AE230(FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWRE10AE230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 40;
        }

        #endregion

        #region Setups
        /// <summary>
        /// Base setup runs before the module-specific items are appended. Keep that order if adding
        /// steps.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// The mode only changes where SignalOutput and the diagnostics go. Words 0-25 are the same
        /// in both branches.
        /// </summary>
        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Each start word equals the previous start plus its length. For example, W at 8
                // takes 4 words, so Wdmd starts at 12, and PF at 16 takes 2, so VA starts at 18.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // The diagnostics are one word each, starting where Var ends at 25: Presence 26,
                // Configuration 27, QualityIndex 28, QualityIndexSubMaster 29, OverLoad 30 and
                // LoadNotPresent 31.
                this.AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In packed mode the output is a holding item with its own numbering from 0, so it
                // does not move any input offset.
                this.AddHoldingRegisterItem(GetItem(0, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // This branch keeps the same measurement offsets as the packed branch. The
                // difference starts after word 25.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // Here the output shares the sequence with the inputs, so it takes word 26. Every
                // diagnostic then starts one word later than in packed mode: Presence at 27 rather
                // than 26.
                this.AddHoldingRegisterItem(GetItem(26, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // LoadNotPresent at 32 is the highest word used, which stays within the 40-word
                // template.
                this.AddInputRegisterItem(GetItem(32, Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
