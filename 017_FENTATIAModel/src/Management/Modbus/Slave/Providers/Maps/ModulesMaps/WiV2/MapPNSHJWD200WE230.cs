/*
 * Builds the Modbus slave register map for a PNSHJWD200WE230 module. The constructor sets the
 * template length to 40 and passes the module and addressing mode to GenericsModuleMap. SetupMap
 * runs the base setup, then SetupMapRev switches on ModuleAddressMode and adds sixteen
 * input-register items. These are five measurement signals with last arguments of 4 or 2, followed
 * by eleven one-argument diagnostics. The Packed branch and the default branch add the same items
 * with the same arguments, so with the code as shown the addressing mode does not change the
 * resulting map.
 */
namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2
{
  internal class MapPNSHJWD200WE230 :
    GenericsModuleMap<FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWD200WE230>
  {
    #region Constructor

    /// <summary>
    /// Packed is the default when mode is omitted; the chosen value reaches the switch in
    /// SetupMapRev only through ModuleAddressMode, which this class never sets itself.
    /// </summary>
    public MapPNSHJWD200WE230(FENTATIA.Model.Core.Modules.Dupline.WiV2.PNSHJWD200WE230 module, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModuleRegisterAddressingMode mode = FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModuleRegisterAddressingMode.Packed)
      : base(module, mode)
    {
      // In each branch, the last item starts at 26 and passes 1 as its last argument, so the items
      // span positions 0 to 26, 27 in all. That is 13 below this value of 40.
      this.MapTemplateWordLenght = 40;
    }
        #endregion

        #region Public methods

        /// <summary>
        /// Setup memory map
        /// </summary>
        public override void SetupMap()
    {
      // The base setup runs first, and this class's own items are added after it; the order of
      // these two calls is the only sequencing the class itself imposes.
      base.SetupMap();
      this.SetupMapRev();
    }

        #endregion

        #region Private methods

        private void SetupMapRev()
    {
      // Both branches are identical line for line, so editing only one of them makes Packed
      // diverge from every other mode.
      switch (this.ModuleAddressMode)
      {
        // Reached only when ModuleAddressMode equals Packed; any other value, including one added
        // to the enum later, goes to default.
        case FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModuleRegisterAddressingMode.Packed:
          // Each first argument equals the previous first argument plus the previous last
          // argument. Wh takes 0 with 4, so V starts at 4.
          this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInputWh, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          // V at 4 with 2 places A at 6, and A at 6 with 2 places W at 8.
          this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInputV, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
          this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputA, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
          // W at 8 with 4 places Wdmd at 12, and Wdmd at 12 with 4 ends the measurements at 16.
          this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputW, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          this.AddInputRegisterItem(this.GetItem(12, this.Module.SignalInputWdmd, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          // The eleven diagnostics start at 16, right after Wdmd. They run from 16 to 26 with a
          // last argument of 1 each, in the order of their numbered signal names.
          this.AddInputRegisterItem(this.GetItem(16, this.Module.SignalDiagnostic1Presence, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(17, this.Module.SignalDiagnostic2Configuration, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalDiagnostic3QualityIndex, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(19, this.Module.SignalDiagnostic4QualityIndexSubMaster, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          // From this point on the diagnostics follow the same stepping, but with different
          // signals from the PNSHE5XWLS4 maps, starting with over-load at 20.
          this.AddInputRegisterItem(this.GetItem(20, this.Module.SignalDiagnostic5OverLoad, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(21, this.Module.SignalDiagnostic6OverVoltage, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalDiagnostic7OverTemperature, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(23, this.Module.SignalDiagnostic8HwError, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(24, this.Module.SignalDiagnostic9OverPeak, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(25, this.Module.SignalDiagnostic10LoadNotPresent, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic11ShortCircuit, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          // Without this break, C# would reject the fall-through into default.
          break;

        // Every mode other than Packed lands here and receives the same sixteen items at the same
        // positions as the Packed branch.
        default:
          // The positions repeat the Packed trace: 0, 4, 6, 8 and 12 for the measurements, then 16
          // to 26 for the diagnostics.
          this.AddInputRegisterItem(this.GetItem(0, this.Module.SignalInputWh, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          this.AddInputRegisterItem(this.GetItem(4, this.Module.SignalInputV, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
          this.AddInputRegisterItem(this.GetItem(6, this.Module.SignalInputA, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 2));
          this.AddInputRegisterItem(this.GetItem(8, this.Module.SignalInputW, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          this.AddInputRegisterItem(this.GetItem(12, this.Module.SignalInputWdmd, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 4));
          this.AddInputRegisterItem(this.GetItem(16, this.Module.SignalDiagnostic1Presence, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(17, this.Module.SignalDiagnostic2Configuration, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(18, this.Module.SignalDiagnostic3QualityIndex, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(19, this.Module.SignalDiagnostic4QualityIndexSubMaster, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(20, this.Module.SignalDiagnostic5OverLoad, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(21, this.Module.SignalDiagnostic6OverVoltage, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(22, this.Module.SignalDiagnostic7OverTemperature, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(23, this.Module.SignalDiagnostic8HwError, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(24, this.Module.SignalDiagnostic9OverPeak, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          this.AddInputRegisterItem(this.GetItem(25, this.Module.SignalDiagnostic10LoadNotPresent, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          // The last item starts at 26 with a last argument of 1, which puts the end of the map at
          // position 27.
          this.AddInputRegisterItem(this.GetItem(26, this.Module.SignalDiagnostic11ShortCircuit, FENTATIA.Model.Management.Modbus.Slave.MemoryMaps.ModbusRegisters.Input, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister, 1));
          break;
      }
    }

        #endregion
    }
}
