/*
 * Request token identifying the driver item to delete only by its long id.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class DeleteDriverItemRequest : TokenRequest
    {
        public long IdDriver { get; set; }

        public DeleteDriverItemRequest(long idDriver)
        {
            IdDriver = idDriver;
        }
    }
}
