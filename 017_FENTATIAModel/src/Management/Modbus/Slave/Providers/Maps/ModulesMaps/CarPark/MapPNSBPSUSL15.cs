/*
 * Builds the Modbus slave register map for one PNSBPSUSL15 module and publishes fourteen of its
 * signals as input registers. The constructor stores the module and an addressing mode, which is
 * Packed unless another is passed, and sets the template length to 20 words. SetupMap calls the
 * generic base setup and then SetupMapRev. SetupMapRev picks a branch by ModuleAddressMode and, in
 * both branches, adds items at relative indexes 0 to 13 through GetItem and AddInputRegisterItem.
 * Every item uses the Input register area and the ReadInputRegister function code, which the
 * Modbus standard defines as a read-only request.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    /// <summary>
    /// Модуль P3X10.PNSB.PSU-SL-15.x 
    /// Датчик наличия автомобиля на одно-местной парковке, напряжение питания 12-24В 
    /// </summary>
    internal class MapPNSBPSUSL15 : GenericsModuleMap<PNSBPSUSL15>
    {        
        #region ctors

        /// <summary>
        /// Конструктор MapP3X10PNSBPSUSL15
        /// </summary>
        /// <param name="module"></param>
        /// <param name="mode"></param>
        public MapPNSBPSUSL15(PNSBPSUSL15 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed)
            : base(module, mode)
        {
            // This value is set after the base constructor returns, so it overrides anything the
            // base assigned. Only indexes 0 to 13 of the 20 are populated by this class.
            MapTemplateWordLenght = 20;
        }

        #endregion        
                
        #region overris

        /// <summary>
        /// Метод вызывается при инициализации карты регистров Modbus уровня шлюза.
        /// </summary>
        public override void SetupMap()
        {
            // The generic base setup must complete before the module's own registers are appended,
            // so the base's preparation precedes the first AddInputRegisterItem call here.
            base.SetupMap();

            // Appends the fourteen module input registers. This method has no guard against
            // repeated calls, so a second SetupMap would register every item twice.
            SetupMapRev();            
        }        
        
        #endregion
        
        #region privates
        
        /// <summary>
        /// Метод добавленя регистров по версии модуля
        /// </summary>
        private void SetupMapRev()
        {
            // The switch has two paths: Packed, and default for every other addressing mode.
            switch (ModuleAddressMode)
            {
                // In Packed mode, indexes run without gaps from 0 to 13. Index 0 is temperature,
                // index 1 is bay status A, and indexes 2 to 13 are the diagnostic signals.
                case ModuleRegisterAddressingMode.Packed:
                    {
                        // GetItem pairs the relative index with a module signal, the Input area
                        // and the ReadInputRegister code. AddInputRegisterItem then registers the
                        // result, so for instance index 1 carries SignalInputBayStatusA.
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
                        // Index 13 is the highest used in this branch. A new signal placed at the
                        // next free index would be 14, which is still under the template length of
                        // 20.
                        AddInputRegisterItem(GetItem(13, Module.SignalDiagnosticDVoltage, ModbusRegisters.Input,
                                ModbusFunctionCode.ReadInputRegister));
                   }
                    // This break, placed after the block, ends the Packed case. C# forbids falling
                    // through into default.
                    break;
                // Every non-Packed mode adds exactly the same fourteen signals at the same indexes
                // 0 to 13 as Packed. Any edit to the layout has to be repeated here to keep both
                // modes equal.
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
                        // This break is inside the block and closes the final section, which C#
                        // requires because control may not fall off the end of a switch section.
                        break;
                   }
            }
        }        
        #endregion
    }
}
