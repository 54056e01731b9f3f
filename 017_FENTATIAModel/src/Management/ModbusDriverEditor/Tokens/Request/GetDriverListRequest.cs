/*
 * Request token with no payload; the request type alone asks for the driver list.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class GetDriverListRequest : TokenRequest
    {
        public GetDriverListRequest()
        {

        }
    }
}
