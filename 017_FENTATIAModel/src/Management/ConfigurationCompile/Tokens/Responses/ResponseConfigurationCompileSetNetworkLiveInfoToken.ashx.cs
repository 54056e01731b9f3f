/*
 * Data-free response to a live-info request; it only passes the request to its base.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileSetNetworkLiveInfoResponse : TokenResponse
    {
        public ConfigurationCompileSetNetworkLiveInfoResponse(TokenRequest request) : base(request)
        {
        }
    }
}
