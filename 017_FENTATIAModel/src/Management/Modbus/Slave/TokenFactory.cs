/*
 * Gives ModbusSlaveManager one static method per kind of slave request. Each method only passes
 * its arguments, in the same order, to the constructor of one request type and returns it as a
 * TokenRequest. Callers never depend on the concrete request classes.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Management.Modbus.Slave.Tokens;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Requests;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    /// <summary>
    /// Builds the request tokens for <see cref="ModbusSlaveManager"/>.
    /// </summary>
    public static class TokenFactory
    {
        /// <summary>
        /// The registers and the Modbus id go unchanged into the compile request.
        /// </summary>
        public static TokenRequest CompileMapTemplates(IList<ModbusRegisterInfo> registersInfo, int modbusId)
        {
            return new CompileModbusSlaveRequest(registersInfo, modbusId);
        }

        /// <summary>
        /// Takes the same two arguments as the compile request but builds a reset request.
        /// </summary>
        public static TokenRequest ResetMapTemplates(IList<ModbusRegisterInfo> registersInfo, int modbusId)
        {
            return new ResetModbusSlaveRequest(registersInfo, modbusId);
        }

        /// <summary>
        /// The old module and function templates are keyed by int, and both the current and the old
        /// register lists travel with the request.
        /// </summary>
        public static TokenRequest ConvertMapTemplates(
            Dictionary<int, OldModbusMapReloadTemplateModule> oldModules,
            Dictionary<int, OldModbusMapReloadTemplateFunction> oldFunctions,
            IList<ModbusRegisterInfo> registersInfo,
            IList<ModbusRegisterInfo> oldRegistersInfo)
        {
            return new ConvertModbusSlaveRequest(oldModules, oldFunctions, registersInfo, oldRegistersInfo);
        }

        /// <summary>
        /// Wraps only the installation uid; the reply to this request type is
        /// IsVirtualElementResponse.
        /// </summary>
        public static TokenRequest IsVirtualElement(int installationUid)
        {
            return new IsVirtualElementRequest(installationUid);
        }

        public static TokenRequest ValidateMapTemplates(IList<ModbusValidate> listToValidate)
        {
            return new ValidateModbusSlaveRequest(listToValidate);
        }

        /// <summary>
        /// virtualId and register may be null. The nine values are passed positionally, so the
        /// argument order must match UpdateModbusRequest's constructor.
        /// </summary>
        public static TokenRequest UpdateModbus(bool isPublished, int modbusId, int? virtualId, int address, int virtualAddress,
            bool isVirtual, ModbusRegisters? register, int mapUId, int contentUId)
        {
            return new UpdateModbusRequest(isPublished, modbusId, virtualId, address, virtualAddress, isVirtual, register, mapUId, contentUId);
        }
    }
}
