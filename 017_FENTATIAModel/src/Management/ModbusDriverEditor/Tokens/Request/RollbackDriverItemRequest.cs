/*
 * Request token naming, by long id, the driver item whose changes are to be rolled back.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class RollbackDriverItemRequest : TokenRequest
    {
        public long IdDriver { get; set; }

        public RollbackDriverItemRequest(long idDriver)
        {
            IdDriver = idDriver;
        }
    }
}
