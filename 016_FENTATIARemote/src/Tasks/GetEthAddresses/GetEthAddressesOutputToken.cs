/*
 * Output token whose TokenType string JDecoderTaskMessages maps to this class, so a task reply of
 * that type decodes into the MacAddress and IpAddress strings.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.GetEthAddresses
{
    /// <summary>
    /// The controller's Ethernet MAC and IP address.
    /// </summary>
    public class GetEthAddressesOutputToken : TaskOutputToken
    {
        public const string TokenTypeName = "GetEthAddressesOutputToken";

        public GetEthAddressesOutputToken()
        {
            TokenType = TokenTypeName;
        }

        public string MacAddress { get; set; }
        public string IpAddress { get; set; }
    }
}
