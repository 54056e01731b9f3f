/*
 * Response carrying network names. The given list is stored by reference without copying or a null
 * check, unlike the address-list responses, which copy their input.
 */
using System.Collections.Generic;
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetManagedNetworksResponse : TokenResponse
    {
        public ConfigurationCompileGetManagedNetworksResponse(TokenRequest request, IList<string> netNames) : base(request)
        {
            ManagedNetworksNames = netNames;
        }

        public IList<string> ManagedNetworksNames { get; private set; }
    }
}
