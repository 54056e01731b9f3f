/*
 * Request token asking for a single driver item, identified only by its long id.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class GetDriverItemRequest : TokenRequest
    {
        public long IdDriver { get; set; }

        public GetDriverItemRequest(long idDriver)
        {
            IdDriver = idDriver;
        }
    }
}
