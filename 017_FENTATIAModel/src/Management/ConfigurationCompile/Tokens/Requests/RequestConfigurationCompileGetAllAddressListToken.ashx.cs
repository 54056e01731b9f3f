/*
 * Request token for every address of a network and request kind. The network is read-only after
 * construction, but Kind can still be changed by any holder.
 */
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetAllAddressListRequest : TokenRequest
    {
        public ConfigurationCompileGetAllAddressListRequest(INetwork net, Enums.KindOfRequest reqKind)
        {
            Network = net;
            Kind = reqKind;
        }

        public INetwork Network { get; private set; }
        public Enums.KindOfRequest Kind { get; set; }
    }
}
