/*
 * Builds the Modbus slave register map for a PNBSBPIR90U module from three inputs taken by
 * position from the module's input signal collection, a named VBus input, three diagnostics and
 * one output. The constructor hands the module and addressing mode, Packed by default, to
 * GenericsModuleMap and sets the template length. SetupMap adds the items after the base setup.
 * The mode decides whether input and holding items are numbered separately or along one sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.DataAccess;
using FENTATIA.Model.Management.Modbus.Master;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.IO;
using FENTATIA.Model.Core;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Modbus map for PNBSBPIR90U (signals) module
    /// </summary>
    /// <seealso cref="T:UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.Smart.PNBSBPIR90U}" />
    internal class MapPNBSBPIR90U : GenericsModuleMap<PNBSBPIR90U>
    {
        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBSBPIR90U"/> class.
        /// </summary>
        /// <param name="module">Module instance.</param>
        public MapPNBSBPIR90U(PNBSBPIR90U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module,mode)
        {
            // Template length in words. The highest number handed to GetItem in this map is 7, in
            // the non-Packed branch.
            this.MapTemplateWordLenght = 12;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Make map of signal.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before this module's items are added, so the items below always
            // come after it.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setup map rev
        /// </summary>
        private void SetupMapRev()
        {
            // Packed gives separate numbering per register kind, and any other mode uses one
            // sequence for both kinds.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Entries 0-2 of the Input collection are cast with as, so an entry that isn't a
                // ModuleSignal reaches GetItem as null. Each entry's position matches its number;
                // for example, entry 2 goes to 2.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Number 3 comes from the named SignalInput3VBus property rather than from the
                // collection, and the diagnostics then fill 4-6.
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1)); 
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The single output restarts holding numbering at 0, sharing that number with the
                // first input but as a holding item.
                this.AddHoldingRegisterItem(this.GetItem(0, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The same three collection entries and the same cast as in Packed mode, at the
                // same numbers 0-2.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The output takes 4, right after the VBus input, instead of 0 as in Packed mode.
                this.AddHoldingRegisterItem(this.GetItem(4, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                
                // The diagnostics shift by one to 5-7 because the output occupies 4 in the shared
                // sequence.
                this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(7, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
