/*
 * Extension methods on ModbusSlaveManager that gather register descriptions from
 * ModbusRegisterHelper, wrap them in a map-template request built by TokenFactory, and pass that
 * request to the manager's ProcessToken. Compile and reset read the slave id from the installation
 * singleton's document on every call, so they use whatever id is current at that moment. Convert
 * takes no id; it pairs the current register list with one rebuilt from the old function
 * dictionary.
 */
using FENTATIA.DataAccess;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Modbus.Slave.Helper;
using System.Collections;
using System.Collections.Generic;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Serializations;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Responses;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    public static class ModbusSlaveExtensions
    {
        public static CompileModbusSlaveResponse ProcessCompile(this ModbusSlaveManager manager)
        {
            IList<ModbusRegisterInfo> registerInfoAsIList = ModbusRegisterHelper.GetModbusRegisters();
            int modbusId = Installation.Installation.GetInstance().Document.ModbusId;
            TokenRequest request = TokenFactory.CompileMapTemplates(registerInfoAsIList, modbusId);
            // The 'as' cast gives null rather than throwing when ProcessToken returns a different
            // TokenResponse type, so callers must check the result for null.
            return manager.ProcessToken(request) as CompileModbusSlaveResponse;
        }

        public static TokenResponse ProcessReset(this ModbusSlaveManager manager)
        {
            IList<ModbusRegisterInfo> registerInfoAsIList = ModbusRegisterHelper.GetModbusRegisters();
            int modbusId = Installation.Installation.GetInstance().Document.ModbusId;
            TokenRequest request = TokenFactory.ResetMapTemplates(registerInfoAsIList, modbusId);
            return manager.ProcessToken(request);
        }

        public static TokenResponse ProcessConvert(
            this ModbusSlaveManager manager,
            Dictionary<int, OldModbusMapReloadTemplateModule> oldModulesDic,
            Dictionary<int, OldModbusMapReloadTemplateFunction> oldFunctionsDic
            )
        {
            IList<ModbusRegisterInfo> newRegisterInfoAsIList = ModbusRegisterHelper.GetModbusRegisters();
            // The old register layout is rebuilt from the old function table only, while both old
            // dictionaries are forwarded to the factory unchanged.
            IList<ModbusRegisterInfo> oldRegisterInfoAsIList = ModbusRegisterHelper.GetModbusRegistersFromConversion(oldFunctionsDic);

            TokenRequest request = TokenFactory.ConvertMapTemplates(oldModulesDic, oldFunctionsDic, newRegisterInfoAsIList, oldRegisterInfoAsIList);
            return manager.ProcessToken(request);
        }        
    }
}
