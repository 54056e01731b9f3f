using System.Collections.Generic;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request
{
    /// <summary>
    /// Checks the mapped devices and their registers before they are saved.
    /// </summary>
    public class ValidateModbusRequest : TokenRequest
    {
        public ValidateModbusRequest(IList<MappedModbusDevice> listModbusDevice)
        {
            ListModbusDevice = listModbusDevice;
        }

        public IList<MappedModbusDevice> ListModbusDevice { get; }
    }
}
