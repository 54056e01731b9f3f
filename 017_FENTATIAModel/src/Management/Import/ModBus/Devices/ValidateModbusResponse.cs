using System.Collections.Generic;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Result of a ValidateModbusRequest: the registers in error, and the text that tells why.
    /// </summary>
    public class ValidateModbusResponse : TokenResponse
    {
        public ValidateModbusResponse(TokenRequest request, string txtError, IList<MappedModbusDeviceRegister> registerInError) : base(request)
        {
            TxtError = txtError;
            RegisterInError = registerInError;
        }

        public string TxtError { get; }

        public IList<MappedModbusDeviceRegister> RegisterInError { get; }
    }
}
