/*
 * Request token that carries the mapped Modbus devices from which modules are generated when
 * DriverManager processes it. The caller's list is stored as given.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request
{
    public class GenerateModuleRequest : TokenRequest
    {
        internal IList<MappedModbusDevice> ListModbusDevice;

        /// <summary>
        ///     You can use this constructor to create a <see cref="GenerateModuleRequest" />
        ///     and then you can process the token in the DriverManager
        /// </summary>
        public GenerateModuleRequest(IList<MappedModbusDevice> listModbusDevice)
        {
            ListModbusDevice = listModbusDevice;
        }
    }
}
