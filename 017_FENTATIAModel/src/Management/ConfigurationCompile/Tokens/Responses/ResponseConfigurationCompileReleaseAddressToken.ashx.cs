/*
 * Response reporting whether the address release was done, as a flag fixed at construction.
 */
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileReleaseAddressResponse : TokenResponse
    {
        public ConfigurationCompileReleaseAddressResponse(TokenRequest request, bool isDone): base(request)
        {
            IsDone = isDone;
        }

        public bool IsDone { get; private set; }
    }
}
