/*
 * Concrete request type that adds no members to TokenRequest.
 */
namespace FENTATIA.Model.Management
{
    public class TokenRequestAsync : TokenRequest
    {
        public TokenRequestAsync()
        {
        }
    }
}
