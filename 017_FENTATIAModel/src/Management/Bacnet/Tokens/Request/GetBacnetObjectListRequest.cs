/*
 * Asks for the BacnetObject list and carries no data beyond the base request.
 */
namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class GetBacnetObjectListRequest : TokenRequest
    {
        public GetBacnetObjectListRequest() : base()
        {
        }
    }
}
