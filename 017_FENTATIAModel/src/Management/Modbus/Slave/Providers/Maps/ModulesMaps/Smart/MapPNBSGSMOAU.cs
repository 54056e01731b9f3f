/*
 * Builds the Modbus slave register map for a PNBSGSMOAU module: an alarm input, a VBus input, five
 * diagnostics and a siren output. The constructor passes the module and addressing mode, Packed by
 * default, to GenericsModuleMap and sets the template length. SetupMap runs the base setup and
 * then adds the items. Packed numbers input and holding items separately from zero, and any other
 * mode numbers them along one sequence.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.DataAccess;
using FENTATIA.Model.Management.Modbus.Master;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.IO;
using FENTATIA.Model.Core;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Model.Core.Modules.Dupline.Smart;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    /// <summary>
    /// Modbus map for PNBSGSMOAU (signals) module
    /// </summary>
    /// <seealso cref="T:UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.Smart.PNBSGSMOAU}" />
    internal class MapPNBSGSMOAU : GenericsModuleMap<PNBSGSMOAU>
    {
        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBSGSMOAU"/> class.
        /// </summary>
        /// <param name="module">Module instance.</param>
        public MapPNBSGSMOAU(PNBSGSMOAU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module,mode)
        {
            // Template length in words. The highest number passed to GetItem here is 7, below this
            // value.
            this.MapTemplateWordLenght = 22;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Make map of signal.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup comes first, then this module's items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setup map rev
        /// </summary>
        private void SetupMapRev()
        {
            // Picks the numbering scheme from the mode given to the constructor.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // The alarm and VBus inputs take 0 and 1, which they also keep in the other mode.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // In Packed mode the five diagnostics follow directly after the inputs at 2-6.
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic4Dirty, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The siren output restarts holding numbering at 0.
                this.AddHoldingRegisterItem(this.GetItem(0, this.Module.SignalOutput1Siren, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The same alarm and VBus inputs at 0 and 1 as in Packed mode.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1Alarm, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // The siren takes 2 in the shared sequence, placed between the inputs and the
                // diagnostics.
                this.AddHoldingRegisterItem(this.GetItem(2, this.Module.SignalOutput1Siren, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // Diagnostics move to 3-7 because the siren holds 2. For example, the hardware
                // error item goes from 6 in Packed mode to 7 here.
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic4Dirty, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(7, this.Module.SignalDiagnostic5HwError, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
