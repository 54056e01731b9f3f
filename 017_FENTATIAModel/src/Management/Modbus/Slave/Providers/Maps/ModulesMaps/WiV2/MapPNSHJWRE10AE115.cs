/*
 * Builds the Modbus slave register map for the PNSHJWRE10AE115 Dupline module. It maps eight
 * measurement signals, six one-word diagnostics and one output signal within a 40-word template.
 * The constructor sets the template size. SetupMap runs the base setup and then adds this module's
 * items. The addressing mode decides where the output goes. In packed mode it is a separate
 * holding item at offset 0. In the other mode it takes word 26 in the same sequence as the input
 * items, which pushes every diagnostic one word later.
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
    internal class MapPNSHJWRE10AE115 : GenericsModuleMap<FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWRE10AE115>
    {
        #region Constructors
        /// <summary>
        /// Forty words is the template size. The non-packed layout is the largest and uses words
        /// 0-32, which is 33 words, so at most 7 more words fit after LoadNotPresent.
        /// </summary>
        public MapPNSHJWRE10AE115(FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWRE10AE115 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 40;
        }

        #endregion

        #region Setups
        /// <summary>
        /// The base setup comes first, so the module-specific input and holding items are added
        /// after the base has prepared the map.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The two branches agree on words 0-25 and differ only in where SignalOutput goes and,
            // as a result, where the six diagnostics land.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The offsets follow start plus length. Wh covers 0-3, V 4-5, A 6-7, W 8-11, Wdmd
                // 12-15, PF 16-17, VA 18-21 and Var 22-25. Resizing one entry shifts everything
                // after it.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // Six one-word diagnostics follow Var directly: Presence at 26 through
                // LoadNotPresent at 31. That makes 32 input words in packed mode.
                this.AddInputRegisterItem(GetItem(26, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Here the output has its own holding-register numbering starting at 0. Its offset
                // does not collide with input word 0, and it does not displace the diagnostics.
                this.AddHoldingRegisterItem(GetItem(0, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The measurement block is identical to the packed branch. Only the entries after
                // word 25 are arranged differently.
                this.AddInputRegisterItem(GetItem(0, Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(4, Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(6, Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(8, Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(12, Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(16, Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(GetItem(18, Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(GetItem(22, Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));

                // In this mode the holding item is numbered in the same run as the inputs, so it
                // takes word 26. Presence moves from 26 to 27, and each later diagnostic shifts by
                // one, ending with LoadNotPresent at 32.
                this.AddHoldingRegisterItem(GetItem(26, Module.SignalOutput, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddInputRegisterItem(GetItem(27, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(28, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(29, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(30, Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(GetItem(31, Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The last item ends at word 32. That is the highest offset used by this map in
                // either mode.
                this.AddInputRegisterItem(GetItem(32, Module.SignalDiagnostic6LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
