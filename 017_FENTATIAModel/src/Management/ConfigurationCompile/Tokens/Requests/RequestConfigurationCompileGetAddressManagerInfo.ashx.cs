/*
 * Request token carrying only the network whose address-manager info is requested. The network is
 * fixed at construction and is not null-checked.
 */
using FENTATIA.Model.Interfaces;
using Enums =FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetAddressManagerInfoRequest : TokenRequest
    {
        public ConfigurationCompileGetAddressManagerInfoRequest(INetwork net)
        {
            Network = net;
        }

        public INetwork Network { get; private set; }
    }
}
