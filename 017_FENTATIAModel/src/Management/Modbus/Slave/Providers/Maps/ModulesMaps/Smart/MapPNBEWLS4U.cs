/*
 * Builds the Modbus slave register map for a PNBEWLS4U module by pairing each of its signals with
 * a numbered input or holding register item. The constructor passes the module and addressing mode
 * to GenericsModuleMap and sets the template length. SetupMap then runs the base setup and adds
 * the items. The addressing mode given at construction, Packed unless stated, decides the
 * numbering: each register kind counts from zero, or one count runs across both kinds.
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
    /// Modbus map for PNBEWLS4U (signals) module
    /// </summary>
    /// <seealso cref="T:UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.Smart.PNBEWLS4U}" />
    internal class MapPNBEWLS4U : GenericsModuleMap<PNBEWLS4U>
    {
        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBEWLS4U"/> class.
        /// </summary>
        /// <param name="module">Module instance.</param>
        public MapPNBEWLS4U(PNBEWLS4U module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module,mode)
        {
            // Template length in words for this module. Every number passed to GetItem below stays
            // under this value, with the highest being 10 in the non-Packed branch.
            this.MapTemplateWordLenght = 12;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Make map of signal.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs first and SetupMapRev second, so this module's items are added
            // only after the base step has run.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setup map rev
        /// </summary>
        private void SetupMapRev()
        {
            // ModuleAddressMode holds the mode given to the constructor. Packed numbers input and
            // holding items independently, and any other mode numbers them along one shared
            // sequence.
            if (this.ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed input items take numbers 0 to 6: the four inputs at 0-3 and the three
                // diagnostics at 4-6, each with the ReadInputRegister function code and a last
                // argument of 1.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Holding numbering restarts at 0 in Packed mode, so output 1 at 0 shares its
                // number with input 1 but is added as a holding item with ReadHoldingRegister.
                this.AddHoldingRegisterItem(this.GetItem(0, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(1, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(2, this.Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(3, this.Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // In the shared sequence the four inputs keep numbers 0-3, the same as in Packed
                // mode.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

                // Outputs continue the sequence at 4-7 instead of restarting, so no number repeats
                // across kinds. For example, output 3 lands at 6 here versus 2 in Packed mode.
                this.AddHoldingRegisterItem(this.GetItem(4, this.Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(5, this.Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(6, this.Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                this.AddHoldingRegisterItem(this.GetItem(7, this.Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));

                // Diagnostics follow the outputs at 8-10, moving from 4-6 in Packed mode, so only
                // the inputs keep the same numbers in both modes.
                this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(9, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(10, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            }
        }
        #endregion
    }
}
