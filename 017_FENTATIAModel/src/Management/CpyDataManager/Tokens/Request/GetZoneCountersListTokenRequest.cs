/*
 * Zone-counters-list request holding the nullable configuration index given to its constructor,
 * kept as is and publicly settable.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;
    public class GetZoneCountersListTokenRequest : TokenRequest
    {
        public GetZoneCountersListTokenRequest(int? configurationIndex)
        {
            ConfigurationIndex = configurationIndex;
        }

        public int? ConfigurationIndex { get; set; }
    }
}
