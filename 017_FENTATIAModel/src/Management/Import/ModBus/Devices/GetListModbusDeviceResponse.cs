/*
 * Carries the list of mapped Modbus devices back to the caller.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Result of a GetListModbusDeviceRequest.
    /// </summary>
    public class GetListModbusDeviceResponse : TokenResponse
    {
        public GetListModbusDeviceResponse(TokenRequest request, IList<MappedModbusDevice> listMappedModbusDevices) : base(request)
        {
            // The list reference is stored as given; the import manager passes its own list, so
            // changes made to it reach the manager's state.
            ListMappedModbusDevices = listMappedModbusDevices;
        }

        public IList<MappedModbusDevice> ListMappedModbusDevices { get; }
    }
}
