/*
 * Builds the Modbus slave register map for a PNSHE5XWLS4BF module. The constructor sets the
 * template length to 12 and hands the module and addressing mode to GenericsModuleMap. SetupMap
 * runs the base setup first and then adds ten input-register items, four inputs followed by six
 * diagnostics, each read with the read-input-register function code and each given a last argument
 * of 1.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
  internal class MapPNSHE5XWLS4BF :
    GenericsModuleMap<FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHE5XWLS4BF>
  {
    #region Constructor

    /// <summary>
    /// mode defaults to Packed when the caller omits it; nothing in this class branches on it, so
    /// every mode produces the same ten items.
    /// </summary>
    public MapPNSHE5XWLS4BF(FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHE5XWLS4BF module, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModuleRegisterAddressingMode mode = FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModuleRegisterAddressingMode.Packed)
      : base(module, mode)
    {
      // The items added in SetupMapRev use first arguments 0 to 9, each with a last argument of 1,
      // which totals 10 and stays below this value of 12.
      this.MapTemplateWordLenght = 12;
    }
        #endregion

        #region Public methods

        /// <summary>
        /// Setup memory map
        /// </summary>
        public override void SetupMap()
    {
      // The base setup runs before SetupMapRev, so this module's items are added after whatever
      // the base prepares; swapping the two calls changes that order.
      base.SetupMap();
      this.SetupMapRev();
    }

        #endregion

        #region Private methods

        private void SetupMapRev()
    {
      // The first argument steps by one from 0 because every item passes 1 as its last argument;
      // in the WE230 map, each first argument equals the previous first argument plus the previous
      // last argument, so widening any item here would mean shifting every later one.
      this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInput1, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(1, this.Module.SignalInput2, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(2, this.Module.SignalInput3, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(3, this.Module.SignalInput4, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      // The diagnostics take positions 4 to 9, in the numbered order of their signal names,
      // directly after the four inputs.
      this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalDiagnostic1Presence, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(5, this.Module.SignalDiagnostic2Configuration, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalDiagnostic3QualityIndex, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(7, this.Module.SignalDiagnostic4QualityIndexSubMaster, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalDiagnostic5BatteryLow, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
      this.AddInputRegisterItem(this.GetItem(9, this.Module.SignalDiagnostic6BatteryLevel, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
    }

        #endregion
    }
}
