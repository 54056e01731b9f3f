/*
 * Response to an abort; its constructor accepts only the abort request type and adds no data.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileAbortResponse : TokenResponse
    {
        public ConfigurationCompileAbortResponse(Req.ConfigurationCompileAbortRequest request) : base(request)
        {
        }
    }
}
