/*
 * Payload-free request token; its type alone asks for the current setup.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class GetSetupRequest : TokenRequest
    {
        public GetSetupRequest()
        {

        }
    }
}
