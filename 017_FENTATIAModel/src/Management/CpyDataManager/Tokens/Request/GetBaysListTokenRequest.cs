/*
 * Request token for the bays list. The nullable configuration index given to the constructor is
 * stored in ConfigurationIndex, whose public setter allows later changes.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;
    using FENTATIA.Model.Management.CpyDataManager.Events;

    public class GetBaysListTokenRequest : TokenRequest
    {
        public GetBaysListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
