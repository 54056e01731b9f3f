/*
 * Displays-list request holding a nullable configuration index, copied from the constructor
 * argument and left publicly settable.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetDisplaysListTokenRequest : TokenRequest
    {

        public GetDisplaysListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }



}
