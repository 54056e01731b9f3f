/*
 * Lays out the Modbus input registers that expose one Dupline WiV2 module's signals. The
 * constructor passes the module and addressing mode to the base class and sets the template length
 * to 40. SetupMap runs the inherited setup, then SetupMapRev adds one input-register item per
 * signal. Each item pairs a word offset, a module signal, the input register area, the
 * read-input-register function code and a word count. Two one-word inputs, five signals of 2 or 4
 * words and eleven one-word diagnostic states are mapped in that order, end to end, at offsets 0
 * to 28.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
    using FENTATIA.Model.Management.Common.ModBus;
    using FENTATIA.Model.Core.Modules.Dupline;
    using FENTATIA.Model.Core.Modules.Dupline.WiV2;
    using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

    /// <summary>
    /// Class MapPNSHJWD200WEWLS230. This class cannot be inherited.
    /// </summary>
    /// <seealso cref="UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.WiV2.PNSHJWD200WEWLS230}" />
    internal class MapPNSHJWD200WEWLS230 : GenericsModuleMap<PNSHJWD200WEWLS230>
    {
        #region Constructors

        /// <summary>
        /// The addressing mode is Packed unless the caller gives another one, and both arguments go
        /// straight to the base constructor. This constructor adds no items itself; they are added
        /// by SetupMapRev, which runs only from SetupMap.
        /// </summary>
        public MapPNSHJWD200WEWLS230(PNSHJWD200WEWLS230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // The template length is a fixed 40 for this module type, whatever the addressing
            // mode. The items added below end at offset 28 with a one-word item, so they stay
            // under that length.
            this.MapTemplateWordLenght = 40;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Setups the map.
        /// </summary>
        public override void SetupMap()
        {
            // The inherited setup runs first, so this module's items are appended after whatever
            // that step does; calling SetupMapRev before it would reverse that order.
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
            // Both branches add the same eighteen items with the same offsets, signals and word
            // counts, so Full and every other mode give an identical layout here. A change meant
            // for only one mode belongs in its own branch, and a change meant for both must be
            // made in each.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Full)
            {
                // Offsets are contiguous: each item starts where the previous one ends, with the
                // last argument as its word count. For example, SignalInput1 and SignalInput2 take
                // one word each at 0 and 1, so SignalInputWh starts at 2.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // SignalInputWh takes 4 words (2 to 5), so SignalInputV starts at 6. V and A take
                // 2 words each, which puts SignalInputW at 10.
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                // SignalInputW (10 to 13) and SignalInputWdmd (14 to 17) take 4 words each, so the
                // diagnostics begin at 18.
                this.AddInputRegisterItem(this.GetItem(10, this.Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(14, this.Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                // From offset 18 on, each of the eleven diagnostic signals takes one word, in
                // numbered order, ending at offset 28. Inserting an item here would shift every
                // later offset.
                this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(19, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(20, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(21, this.Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(23, this.Module.SignalDiagnostic6OverVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(24, this.Module.SignalDiagnostic7OverTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(25, this.Module.SignalDiagnostic8HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic9OverPeak, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(27, this.Module.SignalDiagnostic10LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(28, this.Module.SignalDiagnostic11ShortCircuit, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
            else
            {
                // This branch covers any mode other than Full, including the Packed default, and
                // matches the Full branch item for item.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInputWh, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputV, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputA, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
                this.AddInputRegisterItem(this.GetItem(10, this.Module.SignalInputW, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(14, this.Module.SignalInputWdmd, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 4));
                this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(19, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(20, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(21, this.Module.SignalDiagnostic4QualityIndexSubMaster, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalDiagnostic5OverLoad, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(23, this.Module.SignalDiagnostic6OverVoltage, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(24, this.Module.SignalDiagnostic7OverTemperature, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(25, this.Module.SignalDiagnostic8HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic9OverPeak, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(27, this.Module.SignalDiagnostic10LoadNotPresent, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The last item is one word at offset 28, so this layout covers 29 words, offsets
                // 0 to 28.
                this.AddInputRegisterItem(this.GetItem(28, this.Module.SignalDiagnostic11ShortCircuit, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }

        #endregion
    }
}
