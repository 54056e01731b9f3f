/*
 * Input token that carries nothing but its TokenType string, which names the request for the
 * controller's Ethernet addresses.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.GetEthAddresses
{
    public class GetEthAddressesInputToken : TaskInputToken
    {
        public const string TokenTypeName = "GetEthAddressesInputToken";

        public GetEthAddressesInputToken()
        {
            TokenType = TokenTypeName;
        }
    }
}
