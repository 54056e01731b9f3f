/*
 * Group-compositions-list request carrying one nullable configuration index, which the constructor
 * stores as given, null included.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetGroupCompositionsListTokenRequest : TokenRequest
    {
        public GetGroupCompositionsListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
