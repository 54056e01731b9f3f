/*
 * Functions-list request whose only state is the nullable ConfigurationIndex, set by the
 * constructor and writable afterwards.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetFunctionsListTokenRequest : TokenRequest
    {
      
        public GetFunctionsListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
