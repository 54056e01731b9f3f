/*
 * Request token that hands a list of mapped Modbus devices to DriverManager. It keeps the caller's
 * list reference, so any change made to that list before processing will be seen.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Driver.Serialization.Elements;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request
{
    public class SetListModbusDeviceRequest : TokenRequest
    {
        internal IList<MappedModbusDevice> ListModbusDevice;

        /// <summary>
        ///     You can use this constructor to create a
        ///     <see cref="SetListModbusDeviceRequest" />
        ///     and then you can process the token in the DriverManager
        /// </summary>
        public SetListModbusDeviceRequest(IList<MappedModbusDevice> listModbusDevice)
        {
            ListModbusDevice = listModbusDevice;
        }
    }
}
