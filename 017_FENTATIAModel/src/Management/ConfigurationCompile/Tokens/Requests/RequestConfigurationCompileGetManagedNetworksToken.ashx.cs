/*
 * Request token for the names of the managed networks; it carries no data.
 */
namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetManagedNetworksRequest : TokenRequest
    {
        public ConfigurationCompileGetManagedNetworksRequest()
        { }
    }
}
