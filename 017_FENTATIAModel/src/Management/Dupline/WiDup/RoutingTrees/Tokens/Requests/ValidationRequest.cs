/*
 * Request to validate, carrying no root id or any other data.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class ValidationRequest : TokenRequest
    {
        public ValidationRequest()
        {
        }
    }
}
