/*
 * Request token for the compiled address listing; it carries no data.
 */
using Sys = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetCompiledAddressRequest : TokenRequest
    {
        public ConfigurationCompileGetCompiledAddressRequest()
        {
        }
    }
}
