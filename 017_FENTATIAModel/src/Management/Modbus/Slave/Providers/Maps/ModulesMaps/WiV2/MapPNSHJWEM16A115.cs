/*
 * Lays out the Modbus input registers that expose the signals of another Dupline WiV2 module type.
 * As in the map above, the constructor hands the module and addressing mode to the base class and
 * sets the template length to 40. SetupMap runs the inherited setup before SetupMapRev adds the
 * items. Eight signals of 2 or 4 words fill offsets 0 to 25, followed by the four diagnostic
 * states, all read with the read-input-register function code.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Core.Modules.Dupline;
    using FENTATIA.Model.Core.Modules.Dupline.WiV2;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Class MapPNSHJWEM16A115. This class cannot be inherited.
    /// </summary>
    /// <seealso cref="UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.WiV2.PNSHJWEM16A115}" />
    internal class MapPNSHJWEM16A115 : GenericsModuleMap<PNSHJWEM16A115>
    {
        #region Constructors

        /// <summary>
        /// The mode defaults to Packed, and only the base class receives the arguments. No items
        /// exist until SetupMap runs.
        /// </summary>
        public MapPNSHJWEM16A115(PNSHJWEM16A115 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // The template length is 40, as in the other map. The items below end at offset 29,
            // within that length.
            this.MapTemplateWordLenght = 40;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // The inherited setup runs first, and this module's items are appended after it.
            base.SetupMap();

            this.SetupMapRev();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Setups the map revision.
        /// </summary>
        private void SetupMapRev()
        {
            // Both branches add the same twelve items with identical offsets and sizes, so the
            // layout does not depend on the mode. Edits to one branch are not picked up by the
            // other.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Full)
            {
                // Items sit end to end, with the last argument as the word count. Wh takes words 0
                // to 3 and V takes 4 to 5, so A starts at 6.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                // SignalInputW takes 4 words (8 to 11), so SignalInputWdmd starts at 12 and runs
                // to 15.
                this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(12, this.Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // SignalInputPF takes 2 words (16 to 17). VA and Var then take 4 words each, at 18
                // to 21 and 22 to 25, which brings the next item to 26.
                this.AddInputRegisterItem(this.GetItem(16, this.Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // Each diagnostic state takes a single word. In this layout the diagnostics occupy
                // offsets 26 to 29.
                this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(27, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(28, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(29, this.Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {

                // This branch covers any mode other than Full, Packed included, and is identical
                // to the Full branch item for item.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(12, this.Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(16, this.Module.SignalInputPF, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalInputVA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalInputVar, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // In packed mode the diagnostics follow the reactive-power item directly, at
                // offsets 26 to 29.
                this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(27, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(28, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // With this last one-word item, the layout covers 30 words in total, 0 to 29, and
                // stays under the template length of 40.
                this.AddInputRegisterItem(this.GetItem(29, this.Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
