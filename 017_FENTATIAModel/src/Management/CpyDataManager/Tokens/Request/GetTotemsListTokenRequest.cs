/*
 * Totems-list request. The constructor copies the nullable configuration index into a publicly
 * settable property without changing it.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;


    public class GetTotemsListTokenRequest : TokenRequest
    {
        public GetTotemsListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
