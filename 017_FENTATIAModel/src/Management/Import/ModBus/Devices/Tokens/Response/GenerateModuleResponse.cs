using System.Collections.Generic;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Response
{
    /// <summary>
    /// Result of a GenerateModuleRequest: empty Errors when every module was created, else the
    /// errors and the registers that were not created.
    /// </summary>
    public class GenerateModuleResponse : TokenResponse
    {
        public GenerateModuleResponse(TokenRequest request, string errors, IList<MappedModbusDeviceRegister> listMappedModbusDeviceRegister) : base(request)
        {
            Errors = errors;
            ListMappedModbusDeviceRegister = listMappedModbusDeviceRegister;
        }

        public string Errors { get; }

        public IList<MappedModbusDeviceRegister> ListMappedModbusDeviceRegister { get; }
    }
}
