/*
 * Builds the Modbus slave register map for a PNBSFWATU module with input register items only: one
 * input signal and three diagnostics. The constructor passes the module and addressing mode to
 * GenericsModuleMap and sets a template length of 6. SetupMap adds the items after the base setup.
 * SetupMapRev never reads ModuleAddressMode, so Packed and the other modes yield the same four
 * items with the same numbers.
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
    /// Modbus map for PNBSFWATU (signals) module
    /// </summary>
    /// <seealso cref="T:UWP.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.GenericsModuleMap{UWP.Model.Core.Modules.Dupline.Smart.PNBSFWATU}" />
    internal class MapPNBSFWATU : GenericsModuleMap<PNBSFWATU>
    {
        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPNBSFWATU"/> class.
        /// </summary>
        /// <param name="module">Module instance.</param>
        public MapPNBSFWATU(PNBSFWATU module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module,mode)
        {
            // Template length in words. The numbers used below only reach 3.
            this.MapTemplateWordLenght = 6;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Make map of signal.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before the four items are added.
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setup map rev
        /// </summary>
        private void SetupMapRev()
        {
                // Numbers run 0-3 in one sequence, with the input at 0 and the diagnostics at 1-3,
                // and no holding item is added for this module.
                this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
        #endregion
    }
}
