/*
 * Builds the Modbus slave register map for one PNSBPSUSL module and exposes fourteen of its
 * signals as input registers. The constructor takes the module and an addressing mode, which
 * defaults to Packed, and sets the map's template length to 20 words. SetupMap first lets the
 * generic base class do its own setup, then calls SetupMapRev. SetupMapRev branches on
 * ModuleAddressMode, wraps each signal with GetItem using a relative index from 0 to 13, and
 * passes the result to AddInputRegisterItem. Each item is tagged with the Input register area and
 * the ReadInputRegister function code.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    /// <summary>
    /// Модуль P3X10.PNSB.PSU-SL- 
    /// Датчик наличия автомобиля на одно-местной парковке, напряжение питания 12-24В 
    /// </summary>
    internal class MapPNSBPSUSL : GenericsModuleMap<PNSBPSUSL>
    {
        #region ctors        

        /// <summary>
        /// Конструктор MapP3X10PNSBPSUSL
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapPNSBPSUSL(PNSBPSUSL module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // This assignment runs after the base constructor has finished, so 20 replaces any
            // value the base set. The items added later in this class use indexes 0 through 13,
            // which leaves indexes 14 to 19 unused here.
            MapTemplateWordLenght = 20;
        }

        #endregion        
                
        #region overris

        /// <summary>
        /// Метод вызывается при инициализации карты регистров Modbus уровня шлюза.
        /// </summary>
        public override void SetupMap()
        {
            // The base setup runs before this module's items are added, so whatever the generic
            // map prepares is already in place before AddInputRegisterItem is first called below.
            base.SetupMap();

            // Adds the module-specific input registers. Nothing in this method checks for items
            // already present, so calling SetupMap a second time would add each item again.
            SetupMapRev();            
        }        
        
        #endregion
        
        #region privates
        
        /// <summary>
        /// Метод добавленя регистров по версии модуля
        /// </summary>
        private void SetupMapRev()
        {
            // Packed takes the first branch. Every other value of ModuleAddressMode falls through
            // to default.
            switch (ModuleAddressMode)
            {
                // In Packed mode the fourteen signals take consecutive indexes 0 to 13.
                // Temperature comes first, then bay status, then twelve diagnostic signals.
                case ModuleRegisterAddressingMode.Packed:
                    {
                        // Each call builds an item from a relative index, a module signal, the
                        // Input register area and the ReadInputRegister function code, and then
                        // registers it. For example, index 0 binds SignalInputTemperature and
                        // index 13 binds SignalDiagnosticDVoltage.
                        AddInputRegisterItem(GetItem(0, Module.SignalInputTemperature, ModbusRegisters.Input,
                            ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(1, Module.SignalInputBayStatusA, ModbusRegisters.Input,
                            ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(5, Module.SignalDiagnosticPowVoltageDrop, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(6, Module.SignalDiagnosticDVoltageDrop, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(7, Module.SignalDiagnosticBaseHolderFault, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(8, Module.SignalDiagnosticLocalButtonFault, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(9, Module.SignalDiagnosticCalibrationError, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticSensorError, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(11, Module.SignalDiagnosticCrossTalk, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(12, Module.SignalDiagnosticPowVoltage, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(13, Module.SignalDiagnosticDVoltage, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                   }
                    // Here the break sits outside the block, while in the default section it sits
                    // inside. Either placement ends the case, as C# requires.
                    break;
                // Any non-Packed mode registers the same fourteen signals at the same indexes 0 to
                // 13 as the Packed branch. A layout change made in one branch does not reach the
                // other unless both are edited.
                default:
                    {
                        AddInputRegisterItem(GetItem(0, Module.SignalInputTemperature, ModbusRegisters.Input,
                            ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(1, Module.SignalInputBayStatusA, ModbusRegisters.Input,
                            ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic1Presence, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(3, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(5, Module.SignalDiagnosticPowVoltageDrop, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(6, Module.SignalDiagnosticDVoltageDrop, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(7, Module.SignalDiagnosticBaseHolderFault, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(8, Module.SignalDiagnosticLocalButtonFault, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(9, Module.SignalDiagnosticCalibrationError, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticSensorError, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(11, Module.SignalDiagnosticCrossTalk, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(12, Module.SignalDiagnosticPowVoltage, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        AddInputRegisterItem(GetItem(13, Module.SignalDiagnosticDVoltage, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                        // This break ends the last switch section. C# does not allow control to
                        // fall out of a section, so the break is required.
                        break;
                   }
            }
        }        
        #endregion
    }
}
