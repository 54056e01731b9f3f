/*
 * Request token for a compile abort; it carries no data.
 */
namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileAbortRequest : TokenRequest
    {
        public ConfigurationCompileAbortRequest()
        {}
    }
}
