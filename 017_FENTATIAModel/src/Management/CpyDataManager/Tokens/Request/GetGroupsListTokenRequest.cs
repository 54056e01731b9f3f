/*
 * Groups-list request that stores the nullable configuration index passed in; a null value is
 * kept, not replaced.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class GetGroupsListTokenRequest : TokenRequest
    {     

        public GetGroupsListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
