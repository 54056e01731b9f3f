/*
 * Request token that carries no data; its concrete type alone identifies the request when it is
 * processed.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class DownloadCpyConfigurationTokenRequest : TokenRequest
    {
        public DownloadCpyConfigurationTokenRequest()
        {
        }
    }
}
