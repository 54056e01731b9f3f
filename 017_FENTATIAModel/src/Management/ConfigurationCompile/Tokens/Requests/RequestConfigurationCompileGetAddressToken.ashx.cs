/*
 * Request token naming a network, an element id and a request kind for looking up one address. The
 * network and element id are fixed after construction, while Kind stays publicly settable.
 */
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetAddressRequest : TokenRequest
    {
        public ConfigurationCompileGetAddressRequest(INetwork net, int elementUid, Enums.KindOfRequest reqKind)
        {
            Network = net;
            ElementId = elementUid;
            Kind = reqKind;
        }

        public Enums.KindOfRequest Kind { get; set; }
        public int ElementId { get; private set; }
        public INetwork Network { get; private set; }
    }
}
