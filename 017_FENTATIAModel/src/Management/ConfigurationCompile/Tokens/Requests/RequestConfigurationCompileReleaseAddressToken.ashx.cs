/*
 * Request token to free one element's address on a network, carrying the request kind and a
 * release strategy. Network, element id and strategy are fixed after construction; Kind remains
 * settable.
 */
using Enums = FENTATIA.Model.Management.ConfigurationCompile;
using Sys = FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileReleaseAddressRequest : TokenRequest
    {
        /// <summary>
        /// The kind comes before the element id here, and TokenFactory passes them in that order.
        /// </summary>
        public ConfigurationCompileReleaseAddressRequest(INetwork net, Enums.KindOfRequest reqKind, int elementIdToFree, Enums.ReleaseAddressStrategies releasePolicy)
        {
            Network = net;
            ElementIdToFree = elementIdToFree;
            Kind = reqKind;
            Policy = releasePolicy;
        }

        public int ElementIdToFree { get; private set; }
        public INetwork Network { get; private set; }
        public Enums.KindOfRequest Kind { get; set; }
        public Enums.ReleaseAddressStrategies Policy { get; private set; }
    }
}
